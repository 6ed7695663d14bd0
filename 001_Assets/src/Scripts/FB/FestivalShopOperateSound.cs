// FestivalShopOperateSound: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

public enum FestivalShopOperateSound
{
	OpenCardPanel = 0,
	TenTreasureGold = 1,
	TenTreasureLoop = 2,
	TenTreasureOrange = 3,
	Treasure = 4,
}
