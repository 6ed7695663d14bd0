/*
 * Supplies only the boss class, SMMY, to the WorldBossClassPanel base it derives from.
 */
using Shark;

/// <summary>
/// 神域界面（ShenYuUILogic）的“神魔疆域”页签：神魔疆域的世界首领（WorldBossClass.SMMY），
/// 列表、选中与前往同太初古矿、遗落战境页签（WorldBossClassPanel）。
/// </summary>
public class ShenMoJiangYuLogic : WorldBossClassPanel
{
	protected override WorldBossClass BossClass
	{
		get { return WorldBossClass.SMMY; }
	}
}
