/*
 * Holds VIP, recharge, monthly-card and gift-pack state that handlers fill and panels read. Most
 * members are plain fields with defaults. SetRMBRedPoint writes into m_RMBRedPoint, indexed by
 * recharge id. UpdateVIPInvestData copies only the parts of a GC_VIPInvest_Ret message that are
 * marked specified, leaving the rest of VIPInvestData unchanged.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// VIP、充值、月卡和各种礼包的数据：充值、VIP、礼包消息的处理器填写，充值和活动界面、红点读取。
/// </summary>
public partial class PlayerData
{
	// VIP 到期时间（服务器时间，秒）、VIP 过期前的等级、经验、累计花费
	public long VipTime = 0;
	public int OldVipLvl = 0;
	public int VipExp = 0;
	public int VipCost = 0;
	// VIP 豪礼任务
	public SMDVipHaoliData VipHaoliData = new SMDVipHaoliData();
	// VIP 尊享礼包红点
	public bool VipEnjoyGiftRedPoint = true;
	// 特权
	public List<SMDPrivilegeUnit> PrivilegeUnitList = new List<SMDPrivilegeUnit>();
	// 天尊卡每日礼包：礼包 ID 与剩余天数
	public List<SMDDirectPurchaseDailyGift> TianZunCardDailyGift = new List<SMDDirectPurchaseDailyGift>();

	// 月卡：已买的月卡（按位，第 n 位是月卡 n），要续费的月卡的充值 ID
	public long YueKaStage = 0;
	/// <summary>
	/// Starts at -1, before any renewal id has been set.
	/// </summary>
	public int YueKaInvertRMBId = -1;

	// 直购礼包：购买后的冷却，和每个礼包的红点
	public List<RMBGiftCD> RMBGiftCDList = new List<RMBGiftCD>();

	// 充值与消费界面要打开的标签
	public int RechargeAndConsume = 0;
	// 限时充值礼包开始时间（服务器时间，毫秒），七天有效
	public long RechargeGiftTime = 0;
	// 今日消费
	public long TodayConsumption = 0;
	// 今日充值的红点
	public bool ShowTodayRechargeRedPoint = true;
	// 新充值活动
	public List<SMDRechargeActivityData> NewRechareDataList = new List<SMDRechargeActivityData>();
	public NewRechargeData NewRechargeDate = new NewRechargeData();

	// 战斗力礼包各档的领取状态
	public List<int> ZhanDouLiBaoStateList = new List<int>();
	// 零元购、惊喜限购、折扣商店
	public List<SMDLingYuanGou> LingYuanGouData = new List<SMDLingYuanGou>();
	public List<SMDJingXiXianGouUnit> JingXiXianGouData = new List<SMDJingXiXianGouUnit>();
	public List<SMDZheKouShangDianUnit> ZheKouShangDianData = new List<SMDZheKouShangDianUnit>();

	// 直购礼包的红点（存在 m_RMBRedPoint，GetRMBRedPoint / ClearAllRMBRedPoint 读和清）
	public void SetRMBRedPoint(int nRMBId, bool bShow)
	{
		// A second call with the same id replaces the earlier value.
		m_RMBRedPoint[nRMBId] = bShow;
	}

	// VIP 集资（GC_VIPInvest_Ret）：消息里带的项写进 VIPInvestData
	public void UpdateVIPInvestData(GC_VIPInvest_Ret gcmsg)
	{
		// A null message is ignored; the investment data is not cleared.
		if (gcmsg == null)
		{
			return;
		}
		// Each field is copied only when its Specified flag is set. For example, a message
		// carrying only ResidueInvestDays leaves start time, type, tags and refresh type as they
		// were.
		if (gcmsg.VIPInvestStartTimeSpecified)
		{
			VIPInvestData.VIPInvestStartTime = gcmsg.VIPInvestStartTime;
		}
		if (gcmsg.VIPInvestTypeSpecified)
		{
			VIPInvestData.VIPInvestType = gcmsg.VIPInvestType;
		}
		if (gcmsg.InvestTagsSpecified)
		{
			VIPInvestData.InvestTags = gcmsg.InvestTags;
		}
		if (gcmsg.RefreshTypeSpecified)
		{
			VIPInvestData.RefreshType = gcmsg.RefreshType;
		}
		if (gcmsg.ResidueInvestDaysSpecified)
		{
			VIPInvestData.ResidueInvestDays = gcmsg.ResidueInvestDays;
		}
	}
}
