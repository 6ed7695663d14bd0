/*
 * Holds the client state of many activities as public fields on PlayerData, along with small
 * lookups over those fields. The lookups return null or 0 when an index or id is missing, except
 * GetCardRank, which hands back a new empty object instead. The three Fill methods at the end copy
 * ladder, world cup and avatar activity replies into the matching data objects.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 运营与玩法活动：吃鸡、小鸡快跑、云购、节日商店、开服排行、充值与礼包、寻宝、膜拜、天梯、世界杯、头像活动。
/// </summary>
public partial class PlayerData
{
	// 跨服吃鸡：玩家列表、阶段与阶段结束时间、毒圈、中毒、能否飞行
	public List<ChiJiPlayerInfo> ChiJiPlayerList = new List<ChiJiPlayerInfo>();
	public int ChiJiStageId = 0;
	public long ChiJiStageTime = 0;
	public int ChiJiNowQuanId = 0;
	public int ChiJiNextQuanId = 0;
	public long ChiJiQuanTime = 0;
	public bool IsChiJiZhongDu = false;
	public bool IsCanFly = false;

	// 小鸡快跑：守护目标、场景里各玩家的身份、奖励与任务数据、结算数据、血量上限
	public long ChickenLittleCurGuardTargetGuid = -1;
	public List<int> ChickenLittleObjIdList = new List<int>();
	public List<int> ChickenLittlePlayerIdentityList = new List<int>();
	public SMDChickenMysteryGift ChickenLittleGiftData = null;
	public SMDChickenFightReward ChickenLittleMissionData = null;
	public GC_ChickenLittlePlayerList ChickenLittleEndUIData = null;
	public bool IsChickenLittleGaming = false;
	public long FightChickenMaxHp = 0;
	public long EagleMaxHp = 0;

	// 云购：本期与上期数据、当前期数、我的彩蛋
	public GC_YunGou_Ret CacheYunGouData = null;
	public GC_YunGou_Ret CacheLastYunGouData = null;
	public int CurYunGouPeriod = 0;
	public List<int> CacheYunGouMyEasterEggsList = new List<int>();

	// 节日商店（各期）
	public List<FestivalShopItemInfo> FestivalShopInfo = new List<FestivalShopItemInfo>();
	public List<FestivalShopItemInfo> FestivalShopInfo2 = new List<FestivalShopItemInfo>();
	public List<FestivalShopItemInfo> FestivalShopInfo3 = new List<FestivalShopItemInfo>();
	public List<FestivalShopItemInfo> FestivalShopInfo4 = new List<FestivalShopItemInfo>();
	public List<FestivalShopItemInfo> FestivalShopInfo5 = new List<FestivalShopItemInfo>();
	public List<FestivalShopItemInfo> FestivalShopInfo6 = new List<FestivalShopItemInfo>();

	// 开服排行：各排行（按排行 id - 1 存放），卡牌排行是第 7 个
	private const int CardRankIndex = 6;
	public List<SMDKaiFuPaiHangRankData> m_KaiFuPaiHangRank = new List<SMDKaiFuPaiHangRankData>();
	public int CurKaiFuPaiHangIndex = -1;

	public List<SMDKaiFuPaiHangRankData> GetKaiFuPaiHangRank()
	{
		return m_KaiFuPaiHangRank;
	}

	/// <summary>
	/// The card rank sits at index 6. If the list has fewer than 7 entries or that entry is null, a
	/// new empty object is returned, so callers never get null, but changes made to it are not
	/// kept.
	/// </summary>
	public SMDKaiFuPaiHangRankData GetCardRank()
	{
		if (CardRankIndex < m_KaiFuPaiHangRank.Count && m_KaiFuPaiHangRank[CardRankIndex] != null)
		{
			return m_KaiFuPaiHangRank[CardRankIndex];
		}
		return new SMDKaiFuPaiHangRankData();
	}

	// 消费排行活动的上榜玩家（按名次）
	public List<SMDRankActPlayerData> m_ActRankData = new List<SMDRankActPlayerData>();

	public SMDRankActPlayerData GetActRankData(int nIndex)
	{
		// Any out-of-range index, negative ones included, gives null.
		if (nIndex >= 0 && nIndex < m_ActRankData.Count)
		{
			return m_ActRankData[nIndex];
		}
		return null;
	}

	// 场景里的节日 BOSS
	public List<SMDSceneBossInfo> m_SceneBossList = new List<SMDSceneBossInfo>();

	public List<SMDSceneBossInfo> GetSceneBoss()
	{
		return m_SceneBossList;
	}

	// 折扣商店的一项，没有时为 null
	public SMDZheKouShangDianUnit GetZheKouShangDianUnit(int nId)
	{
		// The list may itself be null; then, just as when no entry has the id, the result is null.
		List<SMDZheKouShangDianUnit> units = ZheKouShangDianData;
		if (units == null)
		{
			return null;
		}
		for (int i = 0; i < units.Count; i++)
		{
			if (units[i] != null && units[i].Id == nId)
			{
				return units[i];
			}
		}
		return null;
	}

	// 许愿瓶，没有时为 null
	public SMDStarWishBottleData GetSMDStarWishBottleData(int nBottleId)
	{
		// Same pattern as the discount lookup: a null list or an unknown bottle id gives null.
		List<SMDStarWishBottleData> bottles = StarWishBottlesData;
		if (bottles == null)
		{
			return null;
		}
		for (int i = 0; i < bottles.Count; i++)
		{
			if (bottles[i] != null && bottles[i].StarWishBottleId == nBottleId)
			{
				return bottles[i];
			}
		}
		return null;
	}

	// 首充：各档的购买记录与首次充值时间（Ticks）
	public List<SMDFirstRechargeData> FirstRechargeData = new List<SMDFirstRechargeData>();
	public long FirstRechargeTime = 0;

	// 人民币礼包的红点：礼包 id -> 是否显示
	public Dictionary<int, bool> m_RMBRedPoint = new Dictionary<int, bool>();

	public bool GetRMBRedPoint(int nRMBId)
	{
		bool bShow;
		// Returns false both for an id with no entry and for one stored as false; only a stored
		// true shows the red dot.
		return m_RMBRedPoint.TryGetValue(nRMBId, out bShow) && bShow;
	}

	public void ClearAllRMBRedPoint()
	{
		m_RMBRedPoint.Clear();
	}

	// 等级礼包各档已领取的次数
	public List<int> m_LvlGiftLimit = new List<int>();

	public int GetLvlGiftLimit(int nIndex)
	{
		// A tier index outside the list counts as 0 claims.
		if (nIndex >= 0 && nIndex < m_LvlGiftLimit.Count)
		{
			return m_LvlGiftLimit[nIndex];
		}
		return 0;
	}

	// 成长礼包：各档的领取状态与额外奖励状态
	public List<int> ChengZhangLiBaoStateList = new List<int>();
	public int ChengZhangLiBaoExtraRewardState = 0;
	// 冲级礼包当前页
	public int ChongJiGiftTABID = 1;
	// BOSS 投资要买的人民币档
	public int BossInvertRMBId = -1;

	// 免费礼包、贺卡、徽记
	public List<SMDFreeGiftUnit> FreeGiftList = new List<SMDFreeGiftUnit>();
	public List<SMDGreetingCard> GreetingCardList = new List<SMDGreetingCard>();
	public List<SMDGoldenBadgeData> HuiJiData = new List<SMDGoldenBadgeData>();

	// 百万集结（两期）已领的物品
	public List<int> BaiWanGetItemList = new List<int>();
	public List<int> BaiWanGetItemList2 = new List<int>();
	// 随机商店已购买的格子
	public List<int> CurPur = new List<int>();
	// 高级幸运转盘的奖励
	public List<LuckyRollItem> HighLuckyRollInfo = new List<LuckyRollItem>();

	// 寻宝：超凡寻宝的类型、各寻宝下次免费的时间、魂将寻宝的页（-1 表示不指定）
	public int ChaoFanTreasureId = 0;
	public long ChaoFanTreasureFreeTime = 0;
	public long HuaShenTreasureFreeTime = 0;
	public long FreeRunesTreasureTime = 0;
	public int HunJiangXunBaoPage = -1;

	// 定时宝箱：夜间与周一宝箱是否已领
	public bool IsAreadyGetNightBox = false;
	public bool IsAreadyGetMondayBox = false;

	// 膜拜：送花与炸弹次数，膜拜界面是否打开过
	public int FlowerCount = 0;
	public int BombCount = 0;
	public bool IsOpenMoBaiPanel = false;

	// 婚礼：当前婚礼、宾客上限、宾客管理界面是增加还是删除
	public int HunLiId = -1;
	public int HunLiPeopleMaxNum = 0;
	public bool IsHunLiAdd = false;

	// 天梯匹配完成：对手的信息
	public void FillLadderMatchData(LGC_LadderMatchComplete vMsg)
	{
		if (vMsg == null)
		{
			return;
		}
		// Each match builds a new LadderData that replaces the previous opponent; a null message
		// keeps the old one.
		LadderMatchData = new LadderData(vMsg.TargetServerName, vMsg.TargetName, vMsg.TargetProfession, vMsg.TargetHp,
			vMsg.TargetPlatformName, vMsg.TargetLvl, vMsg.TargetCombatPower, vMsg.TargetHeadPeiShiId, vMsg.TargetSex);
	}

	// 世界杯竞猜：当前比赛与上一场结果
	public void FillWorldCupData(GC_WorldCupData_Ret data)
	{
		// Hands the message straight to WorldCupData.Fill, with no checks of its own.
		WorldCupData.Fill(data);
	}

	// 头像活动：等级、经验、当前头像
	public void FillActivityAvatarData(GC_ActivityAvatar_Ret vMsg)
	{
		if (vMsg == null)
		{
			return;
		}
		// Only the level, exp and active avatar are written, so other fields of ActivityAvatarData
		// keep their values. A null message changes nothing.
		ActivityAvatarData.ActivityAvatarLevel = vMsg.Level;
		ActivityAvatarData.ActivityAvatarExp = vMsg.Exp;
		ActivityAvatarData.CurActiveActivityAvatarId = vMsg.CurActiveAvatarID;
	}
}
