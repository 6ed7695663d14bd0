/// <summary>
/// 界面之间传递的标记：各入口是否看过（新标记）、红点、界面是否打开，以及拍卖行提示的物品信息。
/// </summary>
public partial class PlayerData
{
	// 各入口是否已经打开过（没打开过时入口显示“新”）
	public bool IsOpenYuanBaoTouZi = false;
	/// <summary>
	/// Like the flag above, each of these starts false, so its entry counts as not yet opened until
	/// something sets it.
	/// </summary>
	public bool IsOpenYuanBaoTouZiPlus = false;
	public bool IsOpenBOSSTouZi = false;
	public bool IsOpenZhanJia = false;
	public bool IsOpenRecharge = false;
	public bool IsOpenRecharge2 = false;
	public bool IsOpenRechargeNew = false;
	public bool IsOpenKaiFuPaiHang = false;
	public bool IsOpenFuLi = false;
	// 福利界面要停在等级页
	public bool IsOpenLevelPanel = false;

	// 红点
	public bool IsYueKaRedPoint = false;
	/// <summary>
	/// All red-point flags here start false, so none shows until a handler or panel sets it.
	/// </summary>
	public bool IsChangeJobRedPoint = false;
	public bool IsOfflineRewardRedPoint = false;
	public bool IsShowTaiGuYiBaoRedPoint = false;
	// 问卷第一次打开前一直显示红点
	public bool IsSurveyFristOpen = true;
	// 天行宝阁的奖励已领
	public bool bTianXingBaoGeReward = false;

	// 界面状态
	public bool IsInDailySignPanel = false;
	/// <summary>
	/// Panel-state flags start false, while IsWelcomePanelClose below starts true.
	/// </summary>
	public bool IsRechargeGiftPanel = false;
	// 欢迎界面已关（没打开过也算关着），关着时小地图才提示新场景
	public bool IsWelcomePanelClose = true;
	public bool IsSLbossRecomm = false;
	public bool IsShowCombatInTipLayer = false;
	public bool IsShenYuGoToShop = false;
	public bool bShowLevelRewardUI = false;
	// 可以开始检查网络消息的点击提示队列（进入场景后）
	public bool CanCheckUIClickInfo = false;

	// 手机已绑定
	public bool IsPhoneBinded = false;
	// 这次登录已经问过渠道手机是否绑定（进主界面时只问一次）
	public bool CheckPhoneBind = false;
	// 渠道下发的手机区号列表（绑定手机界面选区号用），下发前为 null
	public AreaCodeInfo AreaCodeList = null;

	// 聊天：喊话、点名片后的好友提示、缓存的聊天
	public bool IsChatRoomShot = false;
	public bool FriendTip = false;
	/// <summary>
	/// Null until a chat is cached, so readers need a null check.
	/// </summary>
	public ChatInfo CacheChatInfo = null;

	// 拍卖行里提示的物品：类型与界面上可做的操作（-1 表示没有）
	public int AuctionItemType = -1;
	/// <summary>
	/// Independent of IsAuctionTip in PlayerData.State.cs; both fields here start at -1 and are not
	/// reset by setting that flag.
	/// </summary>
	public int AuctionUIControl = -1;
}
