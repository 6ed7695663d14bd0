// MoneyType: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 18 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class MoneyType
	{
		public const int BindGold = 0;
		public const int GameMoney = 1;
		public const int MONEY_HAXLECOIN = 2;
		public const int MONEY_ITEM = 3;
		public const int MONEY_TICKET = 4;
		public const int MoneyType_JieYuanPoint = (int)MONEYTYPE.MONEYTYPE_JIEYUAN_POINT;
		public const int MoneyType_XiuWei = 6;
		public const int MoneyType_ZaoHua = 7;
	}
}
