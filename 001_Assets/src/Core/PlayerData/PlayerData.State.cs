/*
 * Holds loose player state that handlers set and panels read, each a public field with its
 * starting value. A new PlayerData starts with no change-job stage, empty copy-scene parameters
 * and no remembered activity ids.
 */
using System.Collections.Generic;

/// <summary>
/// 主角的零散状态：消息处理器和界面之间传递的标记、缓存和计数。
/// </summary>
public partial class PlayerData
{
	// 战斗力变化飘字前的等待秒数
	public float CombatPowerDelayTime = 0f;

	// 正在进行的转职：等级与阶段（GC_ActiveChangeJob）
	public int ProcessingChangeJobLevel = 0;
	/// <summary>
	/// Starts at int.MaxValue, unlike the level beside it, which starts at 0.
	/// </summary>
	public int ProcessingChangeJobStage = int.MaxValue;

	// 祝福等级
	public int BlessingLevel = 0;
	// 服务器等级
	public int ServerLevel = 0;
	// 帮会仓库的资金
	public long GuildWarehouseMoney = 0;

	// 副本：当前阶段、副本参数，是否在副本界面
	public int CopySceneStage = 0;
	/// <summary>
	/// Created empty rather than null, so readers can check Count directly.
	/// </summary>
	public List<int> CopySceneParam = new List<int>();
	public bool IsCopySceneUI = false;

	// 已经提示过的活动
	public List<int> CacheActivityIds = new List<int>();

	// 物品提示来自拍卖行（不显示操作按钮）
	public bool IsAuctionTip = false;
	// 时装商店打开中
	public bool IsAvaterShop = false;
	// 右上角菜单的自动收起开关，由界面设置
	public bool IsTopRightAutoExitOnShow = false;

	// 商店手动刷新的花费（GC_RetShopGoods）
	public int ShopRefreshByHandMoneyType = 0;
	public int ShopRefreshByHandMoneyNum = 0;
}
