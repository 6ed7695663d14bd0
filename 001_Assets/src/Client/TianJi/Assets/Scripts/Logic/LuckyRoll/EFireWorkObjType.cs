// EFireWorkObjType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFireWorkObjType
	{
		ChangZhuEffect = 0,
		EffRoll0 = 1,
		EffRoll1 = 2,
		EffRoll2 = 3,
		EffRoll3 = 4,
		EffRoll4 = 5,
		EffRoll5 = 6,
		EffRoll6 = 7,
		EffRoll7 = 8,
		FreeItem = 9,
		FreePanel = 10,
		FreeRed = 11,
		HighBtn = 12,
		HighHuiBtn = 13,
		HighRed = 14,
		HighRed2 = 15,
		HighRollPanel = 16,
		LingQu = 17,
		LingQuEffect = 18,
		LowBtn = 19,
		LowHuiBtn = 20,
		LowRed = 21,
		LowRed2 = 22,
		LowRollPanel = 23,
		NoLingQu = 24,
		RedPoint = 25,
		RollEff = 26,
		RollObj = 27,
		SingleRollEff = 28,
	}
}
