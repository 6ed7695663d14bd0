/*
 * Holds the main player's activity and mode state as plain fields, most of them lists or values
 * read directly. Three writers handle the opening-server rankings and the scene bosses. The two
 * Set methods replace their list's contents in place. UpdateKaiFuPaiHangRank overwrites a single
 * slot, first growing the list with blank entries so the index is always valid.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 活动与玩法：世界杯、问卷、离线竞技、天梯、等级封印、副本排名、开服排行、节日 BOSS、邮件和界面间传递的选择。
/// </summary>
public partial class PlayerData
{
	// 世界杯
	public WorldCupData WorldCupData = new WorldCupData();
	public List<SMDWorldCupRankUnit> WorldCupRankList = new List<SMDWorldCupRankUnit>();
	public List<GCWorldCupRankReward> WorldCupRankRewardList = new List<GCWorldCupRankReward>();
	public int WorldCupRank = -1;
	public int WorldCupRankPoint = 0;
	public List<GCWorldCupShopData> WorldCupShopData = new List<GCWorldCupShopData>();
	public List<GCWorldCupRankReward> WorldCupItemUseList = new List<GCWorldCupRankReward>();
	public bool WorldCupHotGameRedPoint = false;
	public bool WorldCupShopRedPoint = false;

	// 问卷：当前题、答了几题、领奖状态
	public int SurveyCurId = 0;
	public int SurveyAnswerNum = 0;
	public int SurveyRewardState = 0;

	// 离线竞技（竞技场）
	public SMDArenaUserData OfflineCompetionUserData = new SMDArenaUserData();
	public int OfflineCompetionCurRank = 0;
	public List<SMDArenaRankUnit> OfflineCompetionRankList = new List<SMDArenaRankUnit>();
	public List<SMDArenaRecord> OfflineCompetionRecordList = new List<SMDArenaRecord>();
	// 本场离线竞技的对手，匹配到对手时建，之前为 null
	public OfflineCompetionData OfflineCompetionData = null;

	// 天梯：自己的天梯数据、本场匹配的对手和各回合结果（匹配到对手时建，之前为 null）
	public SMDLadderData LadderData = null;
	public LadderData LadderMatchData = null;

	// 等级封印
	public int WorldSealLevel = 0;
	public bool Seal = false;

	// 天道圣源各档的排名
	public List<SMDTianDaoShengYuanRank> TianDaoShengYuanRank = new List<SMDTianDaoShengYuanRank>();

	// 星域：翻牌奖励、副本奖励、总伤害、要领的评分奖励
	public List<int> XingYuFanPaiItemIDList = new List<int>();
	public List<int> XingYuFanPaiItemNumList = new List<int>();
	public List<int> XingYuCopySceneItemIDList = new List<int>();
	public List<int> XingYuCopySceneItemNumList = new List<int>();
	public long XingYuCopySceneTotalDamage = 0;
	public int XingYuAskRewardID = -1;

	// 邮件
	public List<SMDMailData> Mails = new List<SMDMailData>();
	// 星愿瓶
	public List<SMDStarWishBottleData> StarWishBottlesData = new List<SMDStarWishBottleData>();

	// 星魂专精要显示的专精，-1 没有
	public int ShowXingHunZhuanJingId = -1;
	// 星空选中的页
	public int SelStarSkyIndex = 0;
	// 境界：已领的加属性目标
	public List<int> RealmAddAttributeID = new List<int>();

	// 祭灵：地图上选中的宝藏点、各处“不再提示”的勾选
	public int JiLingCurSelectMapTip = -1;
	public bool JilLingWuHunLevelUpIsCheck = false;
	public bool JilLingJingJieLevelUpIsCheck = false;
	public bool JilLingQiLingGongMingIsCheck = false;

	// 开服排行（存在 m_KaiFuPaiHangRank，按排行 ID - 1 放，GetKaiFuPaiHangRank 读）
	public void SetKaiFuPaiHangRank(List<SMDKaiFuPaiHangRankData> lstRank)
	{
		// Clears before copying, so a null or empty argument leaves the list empty rather than
		// keeping the old ranks. The list object itself is kept.
		m_KaiFuPaiHangRank.Clear();
		if (lstRank != null)
		{
			m_KaiFuPaiHangRank.AddRange(lstRank);
		}
	}

	// 换掉第 nIndex 个排行（排行 ID - 30）
	public void UpdateKaiFuPaiHangRank(SMDKaiFuPaiHangRankData rank, int nIndex)
	{
		// A null rank or a negative index is ignored, and nothing changes.
		if (rank == null || nIndex < 0)
		{
			return;
		}
		// Pads with blank entries up to the index. With 2 entries and nIndex 4, blanks are added
		// at 2, 3 and 4, then slot 4 is replaced, leaving 2 and 3 as empty placeholders.
		while (m_KaiFuPaiHangRank.Count <= nIndex)
		{
			m_KaiFuPaiHangRank.Add(new SMDKaiFuPaiHangRankData());
		}
		m_KaiFuPaiHangRank[nIndex] = rank;
	}

	// 场景里的节日 BOSS（存在 m_SceneBossList，GetSceneBoss 读）
	public void SetBossInfo(List<SMDSceneBossInfo> lstBoss)
	{
		// Follows the same clear-then-copy rule as the ranking setter, so null empties the boss
		// list.
		m_SceneBossList.Clear();
		if (lstBoss != null)
		{
			m_SceneBossList.AddRange(lstBoss);
		}
	}
}
