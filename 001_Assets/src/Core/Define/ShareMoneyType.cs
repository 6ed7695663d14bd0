/*
 * Maps the title bar's currency names to MONEYTYPE members as constants; none maps to INVALID.
 */
using Shark;

/// <summary>
/// 界面标题栏（UICommonTitle.Init）显示的货币：按界面里的叫法对应到货币类型 MONEYTYPE。
/// </summary>
public static class ShareMoneyType
{
	public const MONEYTYPE none = MONEYTYPE.INVALID;
	public const MONEYTYPE gold = MONEYTYPE.Gold;
	public const MONEYTYPE jewel = MONEYTYPE.MONEYTYPE_JEWEL;
	public const MONEYTYPE xianshi = MONEYTYPE.MONEY_XIANSHI_STUFF;
}
