using Shark;

/// <summary>
/// 货币：EMoneyType 给界面常用的几种货币起名，值就是 PlayerData.MONEY 里记数用的货币类型（MONEYTYPE）。
/// </summary>
public static class Money
{
	public enum EMoneyType
	{
		Coin = (int)MONEYTYPE.MONEY_COIN,
		Diamond = (int)MONEYTYPE.MONEY_DIAMOND,
	}
}
