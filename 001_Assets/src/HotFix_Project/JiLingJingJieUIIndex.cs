// JiLingJingJieUIIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum JiLingJingJieUIIndex
	{
		Index_Arrow1 = 0,
		Index_AttrEffectPoint1 = 1,
		Index_AttrName1 = 2,
		Index_BigEffect = 3,
		Index_Cost = 4,
		Index_Cost2 = 5,
		Index_CostGo = 6,
		Index_CurAttr1 = 7,
		Index_CurLevel = 8,
		Index_Level = 9,
		Index_MaxGo = 10,
		Index_Money1 = 11,
		Index_Money2 = 12,
		Index_NextAttr1 = 13,
		Index_NextLevel = 14,
		Index_RealityMoneyGo = 15,
		Index_RedPoint = 16,
		Index_Title = 17,
		LevelUpButton = 18,
	}
}
