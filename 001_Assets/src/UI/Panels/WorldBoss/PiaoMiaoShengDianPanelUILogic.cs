/// <summary>世界首领界面的“缥缈圣殿首领”页签（WorldBossUILogic.WorldBossTabType.PiaoMiao）：列出该类别的首领，点选后前往</summary>
public class PiaoMiaoShengDianPanelUILogic : BossListPanelUILogic
{
	/// <summary>
	/// Lists FB_WorldBoss rows whose Class divided by 100 equals PiaoMiao's enum number.
	/// </summary>
	protected override int BossClass
	{
		get { return (int)WorldBossUILogic.WorldBossTabType.PiaoMiao; }
	}
}
