// JiLingJingJieUIIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code. JiLingJingJieUI indexes three lists with them: the game objects (the twelve level
// icons 0-11 come first, then the cost cells, title, panels, four effect points, four arrows, the big effect), the labels
// (level, costs, levels, three current, next and name labels) and the buttons (the level-up).

namespace Shark
{
	public enum JiLingJingJieUIIndex
	{
		Index_Arrow1 = 23,
		Index_AttrEffectPoint1 = 19,
		Index_AttrName1 = 11,
		Index_BigEffect = 27,
		Index_Cost = 12,
		Index_Cost2 = 13,
		Index_CostGo = 15,
		Index_CurAttr1 = 5,
		Index_CurLevel = 3,
		Index_Level = 0,
		Index_MaxGo = 16,
		Index_Money1 = 1,
		Index_Money2 = 2,
		Index_NextAttr1 = 8,
		Index_NextLevel = 4,
		Index_RealityMoneyGo = 18,
		Index_RedPoint = 17,
		Index_Title = 14,
		LevelUpButton = 0,
	}
}
