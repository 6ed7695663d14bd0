/// <summary>世界首领界面的“魂首领”页签（WorldBossUILogic.WorldBossTabType.Soul）：列出该类别的首领，点选后前往</summary>
public class SoulBossPanelUILogic : BossListPanelUILogic
{
	/// <summary>
	/// Lists FB_WorldBoss rows whose Class divided by 100 equals Soul's enum number.
	/// </summary>
	protected override int BossClass
	{
		get { return (int)WorldBossUILogic.WorldBossTabType.Soul; }
	}
}
