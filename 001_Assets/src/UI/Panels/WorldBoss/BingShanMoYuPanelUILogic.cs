/// <summary>世界首领界面的“冰山魔域首领”页签（WorldBossUILogic.WorldBossTabType.BingShan）：列出该类别的首领，点选后前往</summary>
public class BingShanMoYuPanelUILogic : BossListPanelUILogic
{
	/// <summary>
	/// Lists FB_WorldBoss rows whose Class divided by 100 equals BingShan's enum number.
	/// </summary>
	protected override int BossClass
	{
		get { return (int)WorldBossUILogic.WorldBossTabType.BingShan; }
	}
}
