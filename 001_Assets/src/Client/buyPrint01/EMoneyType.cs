// EMoneyType: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest); Money, the silver an auction
// lot costs, is the money GC_Sync_Coin keeps under 0 (Coin).

namespace Shark
{
	public enum EMoneyType
	{
		Coin = 0,
		Diamond = 1,
		EGameMoney = 2,
		Money = 0,
		MT_MONEY = 4,
		NiuDanJi = 5,
	}
}
