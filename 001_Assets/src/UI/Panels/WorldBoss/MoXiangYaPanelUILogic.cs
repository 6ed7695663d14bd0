/// <summary>世界首领界面的“魔象崖首领”页签（WorldBossUILogic.WorldBossTabType.MoXiangYa）：列出该类别的首领，点选后前往</summary>
public class MoXiangYaPanelUILogic : BossListPanelUILogic
{
	/// <summary>
	/// Lists FB_WorldBoss rows whose Class divided by 100 equals MoXiangYa's enum number.
	/// </summary>
	protected override int BossClass
	{
		get { return (int)WorldBossUILogic.WorldBossTabType.MoXiangYa; }
	}
}
