/*
 * Holds shop, treasure pavilion and lottery state for the main player as plain fields with no
 * logic. Defaults carry meaning: -1 means no refresh or an unopened relic shop, and counts and
 * times are 0 before any update. Lists start empty rather than null, so screens can iterate them
 * at once.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 商店、宝阁和抽奖：商店刷新、随机商店、太古遗宝、祈愿宝阁、天机宝阁、诸天宝轮、许愿的数据。
/// </summary>
public partial class PlayerData
{
	// 商店刷新方式（-1 不刷新）、下次刷新时间、能否手动刷新（GC_RetShopGoods）
	public int ShopRefreshType = -1;
	public int ShopRefreshTime = 0;
	public bool ShopCanRefreshByHand = false;

	// 随机商店、购买记录、限购商店、星纹商店
	public List<SMDRandomShopData> RandomShopData = new List<SMDRandomShopData>();
	public List<SMDRandomShopData> PurchaseInfo = new List<SMDRandomShopData>();
	public List<SMDRandomShopData> LimitShopInfo = new List<SMDRandomShopData>();
	public List<FestivalShopItemInfo> XingWenShopInfo = new List<FestivalShopItemInfo>();

	// 太古遗宝：商品、结束时间（服务器时间，毫秒；-1 没开）、新上架的商品、刷新状态（1 刚刷新）
	public List<RelicShopData> TaiGuRelicData = new List<RelicShopData>();
	public long TaiGuRelicEndTime = -1;
	public List<int> TaiGuRelicNewList = new List<int>();
	public int TaiGuRelicRefreshState = 0;

	// 祈愿宝阁：免费到什么时候、购买不再提示
	public long QiYuanBaoGeFreeEndTime = 0;
	public bool QiYuanBaoGeBuyNotice = false;
	// 天机宝阁
	public SMDTianJiBaoGeData TianJiBaoGeData = null;
	public bool TianJiBaoGeRedPoint = false;
	// 鉴宝阁：不足时不再提示
	public bool JianBaoGeOption = false;

	// 诸天宝轮：累计元宝、可抽次数、幸运值、总抽数、公告、要飘的货币数
	public int ZhuTianBaoLunMoneyNum = 0;
	public int ZhuTianBaoLunDrawUseNum = 0;
	public int ZhuTianBaoLunLuckyNum = 0;
	public int ZhuTianBaoTotalDrawNum = 0;
	public List<BaoLunDrawNotice> ZhuTianBaoLunAllNotice = new List<BaoLunDrawNotice>();
	public List<BaoLunDrawNotice> ZhuTianBaoLunPersonNotice = new List<BaoLunDrawNotice>();
	public int ZhuTianBaoLunShowMoneyCount = 0;

	// 灵宝、战魂寻宝的免费时间
	public long LingBaoTreasureFreeTime = 0;
	public long ZhanHunTreasureFreeTime = 0;
	// 召唤抽奖的奖池
	public List<LuckyRollItem> LowLuckyRollInfo = new List<LuckyRollItem>();
	// 星魂抽取：元宝购买次数不再提示
	public bool NoMoreWarningYunaBaoBuyCount = false;

	// 许愿：金币、星魂的免费次数，金币、经验的累计加成次数，下次免费的时间（Ticks）
	public int WishGoldFreeCount = 0;
	public int WishXHFreeCount = 0;
	public int WishGoldAllCount = 0;
	public int WishExpAllCount = 0;
	/// <summary>
	/// These next-free times are in Ticks, while the relic and prayer-pavilion end times are in
	/// server milliseconds, so the two cannot be compared directly.
	/// </summary>
	public long NextFreeWishTick = 0;
	public long NextFreeXHWishTick = 0;
}
