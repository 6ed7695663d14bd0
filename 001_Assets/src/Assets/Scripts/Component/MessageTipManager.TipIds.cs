/// <summary>
/// 飘字提示的字典编号：常用的几条有名字（与同类界面里直接写的编号相同：黑名单 2720、材料不足 2713、
/// 购买数量已达上限 11330、背包已满 13050），系统自己的提示按 EMessageTipId 取。
/// </summary>
public partial class MessageTipManager
{
	/// <summary>对方在黑名单中</summary>
	public const int BLACKLISTMODEL = 2720;
	/// <summary>"{0}不足"：兑换、购买的消耗物品不够</summary>
	public const int ShopBuyItemNotEnough = 2713;
	/// <summary>购买数量已达上限</summary>
	public const int ShopNumMaxmium = 11330;
	/// <summary>背包已满，无法继续购买</summary>
	public const int BagCapacityIsFull = 13050;

	/// <summary>系统提示的字典编号</summary>
	public enum EMessageTipId
	{
		ELingGang_PointNoEnough = 2031001,	// 灵罡点数不足
		ELingGang_NoEnough = 2031002,		// 灵罡解锁条件不足
		ELingGang_FullPoint = 2031003,		// 没有可用的灵罡点
		ELingGang_MaxLevel = 2031004,		// 灵罡已满级
		ELingBao_UnLock_Tip_3 = 2032003,	// 灵宝解锁：前置灵宝等级不足
		ELingBao_UnLock_Tip_4 = 2032004,	// 灵宝解锁：所需物品不足
	}

	public static void ShowTips(EMessageTipId eTipId, params object[] param)
	{
		ShowTips((int)eTipId, param);
	}
}
