// TreasureUIEnum: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum TreasureUIEnum
	{
		ChaoFan = 0,
		EquipTreasure = 1,
		HuaShen = 2,
		ItemTreasure = 3,
		LingBao = 4,
		RunesTreasure = 5,
		ShenPu = 6,
		Shop = 7,
		Warehouse = 8,
		ZhanHun = 9,
	}
}
