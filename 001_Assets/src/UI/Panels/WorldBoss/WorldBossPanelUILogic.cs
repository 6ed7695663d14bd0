/// <summary>世界首领界面的“世界首领”页签（WorldBossUILogic.WorldBossTabType.World）：列出该类别的首领，点选后前往</summary>
public class WorldBossPanelUILogic : BossListPanelUILogic
{
	/// <summary>
	/// Lists FB_WorldBoss rows whose Class divided by 100 equals World's enum number.
	/// </summary>
	protected override int BossClass
	{
		get { return (int)WorldBossUILogic.WorldBossTabType.World; }
	}
}
