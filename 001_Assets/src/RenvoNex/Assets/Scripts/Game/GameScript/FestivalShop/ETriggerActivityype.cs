// ETriggerActivityype: enum, written from its uses in 10 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETriggerActivityype
	{
		ETA_FESTIVAL_FIVESTARSIGNIN = 0,
		ETA_XianYuShengHui = 1,
		ETAT_FestivalExchangeTreasure2 = 2,
		ETAT_FestivalMarket = 3,
		ETAT_FestivalSignIn = 4,
		ETriggerActivitypeMotifySecretScrollShop = 5,
		ETriggerActivitypeMotifySecretTreasure = 6,
		ETriggerActivityype_FestivalShop = 7,
		FestivalShopCopy = 8,
		FestivalShopCopy2 = 9,
	}
}
