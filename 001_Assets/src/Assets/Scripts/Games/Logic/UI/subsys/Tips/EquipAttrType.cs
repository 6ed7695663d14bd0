// EquipAttrType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EquipAttrType
	{
		BaseAttr = 0,
		DiamondAttr = 1,
		EquipGhostAttr = 2,
		EquipPassiveDesc = 3,
		ExtinctAttr = 4,
		FusionAttr = 5,
		LegendAttr = 6,
		ShenZhuangAttr = 7,
		ShenZhuangStrengthenAttr = 8,
		SpecialEffect = 9,
		StoneAttr = 10,
		XiLianAttr = 11,
		ZhanJiaAttr = 12,
		ZhanJiaCost = 13,
		ZhanJiaDesc = 14,
		ZhuHunAttr = 15,
	}
}
