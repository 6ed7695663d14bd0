// MoneyType: enum, written from its uses in 18 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum MoneyType
	{
		BindGold = 0,
		GameMoney = 1,
		MONEY_HAXLECOIN = 2,
		MONEY_ITEM = 3,
		MONEY_TICKET = 4,
		MoneyType_JieYuanPoint = 5,
		MoneyType_XiuWei = 6,
		MoneyType_ZaoHua = 7,
	}
}
