/*
 * Holds the client's copy of server-supplied configuration: start and end times, activity ids,
 * base ids and world levels for many timed activities, plus the server open date and guild battle
 * times. Other code fills it through property setters and Set methods and reads it back through
 * getters, and most members just store and return a value. A few values are derived from the
 * server open date: the pet experience, LingYuanGou and level reward windows, the guild battle
 * times during the first days after opening, and the scene mirror count. SetServerOpenDate
 * therefore has to run before those Set methods and getters, or they work from DateTime's default
 * value. Several world-level getters read mission data from GameManager on every access instead of
 * returning a stored value.
 */
using System;
using System.Collections.Generic;
using Shark;

/// <summary>
/// A mutable holder with no constructor and no validation. Every DateTime starts as
/// default(DateTime) and every int or long as 0 until something sets it, so an unset window
/// compares as earlier than any real time.
/// </summary>
public class ServerConfig
{
    /// <summary>
    /// Only the date part is ever set, because SetServerOpenDate builds it at midnight. The guild
    /// battle, pet experience, LingYuanGou, level reward and scene mirror calculations all measure
    /// from this value.
    /// </summary>
    private DateTime m_ServerOpenDate;
    private DateTime m_MergeExpAddStartTime;
    private DateTime m_MergeExpAddEndTime;
    private DateTime m_MergeReChargeStartTime;
    private DateTime m_MergeReChargeEndTime;
    private DateTime m_MergeSignInStartTime;
    private DateTime m_MergeSignInEndTime;
    private DateTime m_ActivityRechargeStart;
    private DateTime m_ActivityRechargeEnd;
    private int m_ActivityRechargeWorldLvl;
    private int m_ActivityRechargeAwardIndex;
    private DateTime m_ActivityFireWorksStart;
    private DateTime m_ActivityFireWorksEnd;
    private int m_ActivityFireWorksWorldLvl;
    private int m_ActivityFireWorksAwardIndex;
    private DateTime m_ActivityAllPeopleStart;
    private DateTime m_ActivityAllPeopleEnd;
    private int m_ActivityAllPeopleWorldLvl;
    private int m_ActivityAllPeopleAwardIndex;
    private DateTime m_ActivityRankStart;
    private DateTime m_ActivityRankEnd;
    private int m_ActivityRankWorldLvl;
    private int m_ActivityRankAwardIndex;
    private DateTime m_FesRandomShopStartTime;
    private DateTime m_FesRandomShopEndTime;
    private DateTime m_FesCarnivalStartTime;
    private DateTime m_FesCarnivalEndTime;
    private DateTime m_FestivalSignInStart;
    private DateTime m_FestivalSignInEnd;
    private DateTime m_FestivalMonsterStart;
    private DateTime m_FestivalMonsterEnd;
    private DateTime m_FestivalDropStart;
    private DateTime m_FestivalDropEnd;
    private DateTime m_FestivalShopStart;
    private DateTime m_FestivalShopEnd;
    /// <summary>
    /// Raw guild battle values stored by SetGuildBattleTime. They are read only through
    /// GetGuildBattleTime, which can replace everything above their lower four digits during the
    /// first days after opening.
    /// </summary>
    private int m_GuildBattleReadyTime;
    private int m_GuildBattleOneRoundTime;
    private int m_GuildBattleEndTwoRoundTime;
    private int m_GuildBattleNotBeginTime;
    /// <summary>
    /// Integer flag written by SetCDKState and returned unchanged by ISCanShowCDk. No range is
    /// enforced on it.
    /// </summary>
    private int m_IsCanShowCDK;
    private DateTime m_PetExpCriticalStartTime;
    private DateTime m_PetExpCriticalEndTime;
    private DateTime m_TianXingBaoGeEndTime;
    private DateTime m_TianXingBaoGeStartTime;
    private DateTime m_OneRechargeStartTime;
    private DateTime m_OneRechargeEndTime;
    private DateTime m_OneConsumeStartTime;
    private DateTime m_OneConsumeEndTime;
    private DateTime m_TotalRechargeStartTime;
    private DateTime m_TotalRechargeEndTime;
    private DateTime m_TotalConsumeStartTime;
    private DateTime m_TotalConsumeEndTime;
    private DateTime m_YunGouStartTime;
    private DateTime m_YunGouEndTime;
    private DateTime m_XianShiQiangGouEndTime;
    private DateTime m_XianShiQiangGouOpenTime;
    private DateTime m_WorldCupBeginTime;
    private DateTime m_WorldCupEndTime;
    private DateTime m_WorldCupPointShopEndTime;
    private DateTime m_WorldCupNotActiveTime;
    private DateTime m_DailyRechargeStart;
    private DateTime m_DailyRechargeEnd;
    private DateTime m_ExpADDStart;
    private DateTime m_ExpADDEnd;
    private DateTime m_LingYuanGouStart;
    private DateTime m_LingYuanGouEnd;
    private DateTime m_LevelRewardStart;
    private DateTime m_LevelRewardEnd;
    private DateTime m_LuckyRollStartTime;
    private DateTime m_LuckyRollEndTime;
    private DateTime m_ChickenLittleStartTime;
    private DateTime m_ChickenLittleEndTime;
    private int m_LuckyRollABId;
    private DateTime m_MarryPerfectLoverStart;
    private DateTime m_MarryPerfectLoverEnd;
    private int m_MarryPerfectActivityType;
    private DateTime m_StarWishStartTime;
    private DateTime m_StarWishEndTime;
    private DateTime m_GreetingCardStartTime;
    private DateTime m_GreetingCardEndTime;
    private DateTime m_ZhuTianBaoLunStartTime;
    private DateTime m_ZhuTianBaoLunEndTime;
    private DateTime m_StarCraftStartTime;
    private DateTime m_StarCraftEndTime;
    private bool m_IsShenYuOpen;
    private DateTime m_TreasureHuntStartTime;
    private DateTime m_TreasureHuntEndTime;
    private DateTime m_SealStart;
    private DateTime m_SealEnd;
    private long m_SealEndlong;
    /// <summary>
    /// Backing fields for LevelSealOneHalfRate and LevelSealDoubleRate. Those properties pass
    /// values through without any check.
    /// </summary>
    private long m_LevelSealOneHalfRate;
    private long m_LevelSealDoubleRate;
    private int m_DailyRechargeWorldLvl;

    /// <summary>
    /// Kept as the raw long passed to SetWorldCupRankRewardTime. The other World Cup times are
    /// converted to DateTime when they are set.
    /// </summary>
    private long m_WorldCupRankRewardTime;

    //卡牌排行榜状态
    private int m_CardRankStatu;

    // 卡牌寻宝活动时间;开始
    private DateTime m_CardTreasureHuntStartTime;

    //卡牌寻宝活动时间;结束
    private DateTime m_CardTreasureHuntEndTime;

    //卡牌排行活动时间;开始
    private DateTime m_CardRankActivityStartTime;

    //卡牌排行活动时间;结束
    private DateTime m_CardRankActivityEndTime;

    //卡牌排行活动时间;延长
    private DateTime m_CardRankActivityContinueTime;

    //卡牌羁绊;开始
    private DateTime m_CardJiBanActivityStartTime;

    //卡牌羁绊;结束
    private DateTime m_CardJiBanActivityEndTime;

    //5.1节日签到开始时间;第二段
    private DateTime m_FestivalSignInStart2;

    //5.1节日签到结束时间;第二段
    private DateTime m_FestivalSignInEnd2;

    //5.1节日商城开始时间
    private DateTime m_FestivalShopStart2;

    //5.1节日商城结束时间
    private DateTime m_FestivalShopEnd2;

    //国庆节日商城开始时间
    private DateTime m_FestivalShopStart3;

    //国庆节日商城结束时间
    private DateTime m_FestivalShopEnd3;

    //5.1节日寻宝开始时间
    private DateTime m_FestivalDropStart2;

    //5.1节日寻宝结束时间
    private DateTime m_FestivalDropEnd2;

    //国庆节日寻宝开始时间
    private DateTime m_FestivalDropStart3;

    //国庆节日寻宝结束时间
    private DateTime m_FestivalDropEnd3;

    //节日经验加成开始时间
    private DateTime m_ExpAddStartTime2;

    //节日经验加成结束时间
    private DateTime m_ExpAddEndTime2;

    //卡牌活动 - 排行聚宝盆
    public List<Shark.SMDActivityTrigger> DirectBuyActivitys;

    //卡牌活动 - 合服特惠
    public List<Shark.SMDActivityTrigger> MergeConsumeActivitys;

    //卡牌活动 - 7日神话
    public List<Shark.SMDActivityTrigger> DirectPurchaseActivities;
    
    //卡牌活动 - 每日神话
    public List<Shark.SMDActivityTrigger> NewRechargeActivities;

    /// <summary>
    /// These public fields have no initializer, like the trigger lists above, so they are null
    /// until other code assigns them. Reading a member through one before then throws
    /// NullReferenceException.
    /// </summary>
    public Shark.SMDActivityTrigger JuBaoPen; //卡牌活动-聚宝盆

    public Shark.SMDActivityTrigger JuBaoFuDaiLottery;

    public Shark.SMDActivityTrigger ChongJiActivity;

    /// <summary>
    /// Auto-properties with no m_ field behind them. Start, end and id are set independently, so
    /// nothing keeps the start before the end or the id in step with the times.
    /// </summary>
    public DateTime ActivityTreasureHuntStart { get; set; }
    public DateTime ActivityTreasureHuntEnd { get; set; }
    public int ActivityTreasureHuntId { get; set; }

    public DateTime AcRedBagStart { get; set; }
    public DateTime AcRedBagEnd { get; set; }
    public int AcRedBagId { get; set; }

    public DateTime AcWGQiBaoStartTime { get; set; }
    public DateTime AcWGQiBaoEndTime { get; set; }
    /// <summary>
    /// Fixed value with no setter, unlike the other base ids here, so server data cannot change it.
    /// </summary>
    public int AcWGQiBaoBaseId {
        get { return 1900; }
    }

    public int IapGiftId { get; set; }
    public DateTime IapGiftStartTime { get; set; }
    public DateTime IapGiftEndTime { get; set; }

    public int NewIapGiftId { get; set; }
    public DateTime NewIapGiftStartTime { get; set; }
    public DateTime NewIapGiftEndTime { get; set; }

    public DateTime QiYuanBaoGeStartTime { get; set; }
    public DateTime QiYuanBaoGeEndTime { get; set; }
    public int QiYuanBaoGeId { get; set; }

    public DateTime JuBaoPenStartTime { get; set; }
    public DateTime JuBaoPenEndTime { get; set; }
    public int JuBaoPenId { get; set; }

    /// <summary>
    /// The merge recharge index and world level are plain auto-properties. Nothing in this class
    /// ties them to MergeReChargeStartTime or MergeReChargeEndTime.
    /// </summary>
    public int MergeRechageIndex { get; set; }
    //合服返利 - 世界等级
    public int MergeReChargeWorldLvl { get; set; }
    //合服返利 - 活动 Id;
    public int MergeRechargeActivityId { get; set; }
    //合服签到 - 活动 Id;
    public int MergeActivityIdSignIn { get; set; }
    //合服签到 - 世界等级;
    public int MergeWorldLvlSignIn { get; set; }

    // 玩法开放表_传闻条数分配表;
    public int PlayMethodBroadcastLimit { get; set; }

    #region ActivityBase
    //充值活动;
    public int RechargeActivityBaseId { get; set; }
    //烟花活动;
    public int FireWorkActivityBaseId { get; set; }
    //全民共享;
    public int AllPeopleActivityBaseId { get; set; }
    //排行活动;
    public int RankActivityBaseId { get; set; }
    //九天生树
    public int JiuTianActivityBaseId { get; set; }
    //一次充值;
    public int OneRechargeActivityBaseId { get; set; }
    //一次消费;
    public int OneConsumeActivityBaseId { get; set; }
    //累计充值;
    public int TotalRechargeActivityBaseId { get; set; }
    //累计消费;
    public int TotalConsumeActivityBaseId { get; set; }
    //天星分配;
    public int TianXingActivityBaseId { get; set; }
    //限时抢购;
    public int XianShiActivityBaseId { get; set; }
    //节日签到;
    public int SignInActivityBaseId { get; set; }
    // 5.1节日签到; 
    public int SignInActivityBaseId2 { get; set; }
    //节日怪物;
    public int FesMonsterActivityBaseId { get; set; }
    //节日掉落;
    public int FesDropActivityBaseId { get; set; }
    //节日商城;
    public int FesShopActivityBaseId { get; set; }
    // 5.1节日商城;
    public int FesShopActivityBaseId2 { get; set; }
    //国庆节日商城;
    public int FesShopActivityBaseId3 { get; set; }
    //嘉年华;
    public int FesCarnicalActBaseId { get; set; }
    //节日限时商店;
    public int FesRandomShopActivityBaseId { get; set; }
    //合服经验库(有经验加成)
    public int MergeExpAddActivityId { get; set; }
    //开服经验加成
    public int ExpAddActivityId { get; set; }
    //7日活动BossActivityId;
    public int ActivityIdBoss { get; set; }
    //符石分配
    public int SealActivityBaseId { get; set; }
    #endregion

    #region ServerPath
    /// <summary>
    /// Connection-related values stored exactly as given. The two strings are null until assigned,
    /// and nothing here checks their format.
    /// </summary>
    public bool IsXianYuOpen { get; set; }
    public string WorldServerHost { get; set; }
    public string InternalServerIp { get; set; }
    #endregion

    /// <summary>
    /// Type codes stored as given; this class does not interpret them.
    /// </summary>
    public int DailyRechargeActType { get; set; }
    public int YunGouType { get; set; }                                  //云购类型

    // 卡牌排行榜状态;
    public int CardRankStatu {
        // Card rank state and the card activity times below are read-write properties over the
        // private fields declared above, with no check on order or range.
        get { return m_CardRankStatu; }
        set { this.m_CardRankStatu = value; }
    }

    //卡牌寻宝活动时间;开始
    public DateTime CardTreasureHuntStartTime {
        get { return m_CardTreasureHuntStartTime; }
        set { this.m_CardTreasureHuntStartTime = value; }
    }

    //卡牌寻宝活动时间;结束
    public DateTime CardTreasureHuntEndTime {
        get { return m_CardTreasureHuntEndTime; }
        set { this.m_CardTreasureHuntEndTime = value; }
    }

    // 国庆节日商城刷新类型;
    public int FestivalShopActivityRefreshType3 { get; set; }

    //卡牌排行活动时间;开始
    public DateTime CardRankActivityStartTime {
        get { return m_CardRankActivityStartTime; }
        set { this.m_CardRankActivityStartTime = value; }
    }

    //卡牌排行活动时间;结束
    public DateTime CardRankActivityEndTime {
        get { return m_CardRankActivityEndTime; }
        set { this.m_CardRankActivityEndTime = value; }
    }

    //卡牌排行活动时间;延长
    public DateTime CardRankActivityContinueTime {
        get { return m_CardRankActivityContinueTime; }
        set { this.m_CardRankActivityContinueTime = value; }
    }

    //卡牌羁绊;开始
    public DateTime CardJiBanActivityStartTime
    {
        get { return m_CardJiBanActivityStartTime; }
        set { this.m_CardJiBanActivityStartTime = value; }
    }
    //卡牌羁绊;结束
    public DateTime CardJiBanActivityEndTime
    {
        get { return m_CardJiBanActivityEndTime; }
        set { this.m_CardJiBanActivityEndTime = value; }
    }

    /// <summary>
    /// The second and third festival periods pair a Set...Time method with a get-only property.
    /// They can be changed only by calling the method, not by assigning the property.
    /// </summary>
    public void SetFestivalSignInStart2Time(DateTime Time) {
        this.m_FestivalSignInStart2 = Time;
    }

    public DateTime FestivalSignInStart2 {
        get { return m_FestivalSignInStart2; }
    }

    public void SetFestivalSignInEnd2Time(DateTime Time) {
        this.m_FestivalSignInEnd2 = Time;
    }

    public DateTime FestivalSignInEnd2 {
        get { return m_FestivalSignInEnd2; }
    }

    public void SetFestivalShopStart2Time(DateTime Time) {
        m_FestivalShopStart2 = Time;
    }

    public DateTime FestivalShopStart2 {
        get { return m_FestivalShopStart2; }
    }

    public void SetFestivalShopEnd2Time(DateTime Time) {
        m_FestivalShopEnd2 = Time;
    }

    public DateTime FestivalShopEnd2 {
        get { return m_FestivalShopEnd2; }
    }

    public void SetFestivalShopStart3Time(DateTime Time) {
        m_FestivalShopStart3 = Time;
    }

    public DateTime FestivalShopStart3 {
        get { return m_FestivalShopStart3; }
    }

    public void SetFestivalShopEnd3Time(DateTime Time) {
        m_FestivalShopEnd3 = Time;
    }

    public DateTime FestivalShopEnd3 {
        get { return m_FestivalShopEnd3; }
    }

    public void SetFestivalDropStart2Time(DateTime Time) {
        m_FestivalDropStart2 = Time;
    }

    public DateTime FestivalDropStart2 {
        get { return m_FestivalDropStart2; }
    }

    public void SetFestivalDropEnd2Time(DateTime Time) {
        m_FestivalDropEnd2 = Time;
    }

    public DateTime FestivalDropEnd2 {
        get { return m_FestivalDropEnd2; }
    }

    public void SetFestivalDropStart3Time(DateTime Time) {
        m_FestivalDropStart3 = Time;
    }

    public DateTime FestivalDropStart3 {
        get { return m_FestivalDropStart3; }
    }

    public void SetFestivalDropEnd3Time(DateTime Time) {
        m_FestivalDropEnd3 = Time;
    }

    public DateTime FestivalDropEnd3 {
        get { return m_FestivalDropEnd3; }
    }

    /// <summary>
    /// The second and third festival drop ids and base ids are auto-properties, unlike the time
    /// windows just above, which need Set methods.
    /// </summary>
    public int ActivityIdDrop2 { get; set; }
    public int ActivityIdDrop3 { get; set; }

    public int FesDropActivityBaseId2 { get; set; }
    public int FesDropActivityBaseId3 { get; set; }

    public void SetExpAddStartTime2Time(DateTime Time) {
        this.m_ExpAddStartTime2 = Time;
    }

    public DateTime ExpAddStartTime2 {
        get { return m_ExpAddStartTime2; }
    }

    /// <summary>
    /// Writes the field behind ExpAddEndTime2. The ExpAddEndTime property is set by
    /// SetExpAddEndTime instead.
    /// </summary>
    public void SetExpAddEndTimeTime(DateTime Time) {
        this.m_ExpAddEndTime2 = Time;
    }

    public DateTime ExpAddEndTime2 {
        get { return m_ExpAddEndTime2; }
    }

    public int ExpAddActivityId2 { get; set; }

    /// <summary>
    /// Merge windows follow the same pattern: a read-only property and a separate Set method for
    /// each end. The start and end pair is consistent only after both setters have run.
    /// </summary>
    public DateTime MergeReChargeStartTime { get { return m_MergeReChargeStartTime; } }

    public void SetMergeReChargeStartTime(DateTime Time) {
        m_MergeReChargeStartTime = Time;
    }

    public DateTime MergeReChargeEndTime { get { return m_MergeReChargeEndTime; } }

    public void SetMergeReChargeEndTime(DateTime Time) {
        m_MergeReChargeEndTime = Time;
    }

    public DateTime MergeSignInStartTime { get { return m_MergeSignInStartTime; } }
    public void SetMergeSignInStartTime(DateTime Time) {
        m_MergeSignInStartTime = Time;
    }

    public DateTime MergeSignInEndTime { get { return m_MergeSignInEndTime; } }

    public void SetMergeSignInEndTime(DateTime Time) {
        m_MergeSignInEndTime = Time;
    }

    public DateTime MergeExpAddEndTime {
        get { return m_MergeExpAddEndTime; }
    }
    public void SetMergeExpAddEndTime(DateTime Time) {
        m_MergeExpAddEndTime = Time;
    }

    public DateTime MergeExpAddStartTime {
        get { return m_MergeExpAddStartTime; }
    }

    public void SetMergeExpAddStartTime(DateTime Time) {
        m_MergeExpAddStartTime = Time;
    }

    /// <summary>
    /// Backed by m_ExpADDStart. This is separate from both the festival pair ExpAddStartTime2 and
    /// MergeExpAddStartTime.
    /// </summary>
    public DateTime ExpAddStartTime {
        get { return m_ExpADDStart; }
    }

    public void SetExpAddStartTime(DateTime Time) {
        m_ExpADDStart = Time;
    }

    public DateTime ExpAddEndTime {
        get { return m_ExpADDEnd; }
    }

    public void SetExpAddEndTime(DateTime Time) {
        m_ExpADDEnd = Time;
    }

    public DateTime ActivityRechargeStart {
        get {
            return m_ActivityRechargeStart;
        }
    }

    /// <summary>
    /// Stores the start time, world level and award index in one call. The end time comes from
    /// SetActivityRechargeEnd, so a reader between the two calls sees the new start with whatever
    /// end was set before.
    /// </summary>
    public void SetActivityRechargeStart(DateTime Time, int Lvl, int AwardIndex) {
        m_ActivityRechargeStart = Time;
        m_ActivityRechargeAwardIndex = AwardIndex;
        m_ActivityRechargeWorldLvl = Lvl;
    }

    /// <summary>
    /// Returns the index from the last SetActivityRechargeStart call, or 0 if that method was never
    /// called.
    /// </summary>
    public int ActivityRechargeAwardIndex {
        get {
            return m_ActivityRechargeAwardIndex;
        }
    }

    public int ActivityRechargeWorldLvl {
        get
        {
            // Not read from any setter in this class. Each access asks the mission manager for
            // entry EMDI_SERVER_OPENED_TIME_DIFF_7, so GameManager.gameManager and its
            // MissionManager must exist, and the value can change between reads.
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_SERVER_OPENED_TIME_DIFF_7);
        }
    }

    public DateTime ActivityRechargeEnd {
        get { return m_ActivityRechargeEnd; }
    }

    public void SetActivityRechargeEnd(DateTime Time) {
        m_ActivityRechargeEnd = Time;
    }

    public DateTime ActivityFireWorksStart {
        get { return m_ActivityFireWorksStart; }
    }

    public void SetActivityFireWorksStart(DateTime Time, int lvl, int AwardIndex) {
        m_ActivityFireWorksStart = Time;
        m_ActivityFireWorksWorldLvl = lvl;
        m_ActivityFireWorksAwardIndex = AwardIndex;
    }

    public int ActivityFireWorksWorldLvl {
        get
        {
            // Same pattern as ActivityRechargeWorldLvl, reading mission data entry
            // EMDI_SERVER_OPENED_TIME_DIFF_8 on every access rather than a value set here.
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_SERVER_OPENED_TIME_DIFF_8);
        }
    }

    public int DailyRechargeWorldLvl
    {
        get
        {
            // There is no setter. The value always comes from mission data entry
            // EMDI_SERVER_OPENED_TIME_DIFF_17.
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_SERVER_OPENED_TIME_DIFF_17);
        }
    }

    public DateTime DailyRechargeStart { get { return m_DailyRechargeStart; } }
    public void SetDailyRechargeStart(DateTime Time) { m_DailyRechargeStart = Time; }

    public DateTime DailyRechargeEnd { get { return m_DailyRechargeEnd; } }

    public void SetDailyRechargeEnd(DateTime Time) { m_DailyRechargeEnd = Time; }

    public int ActivityFireWorksAwardIndex {
        get { return m_ActivityFireWorksAwardIndex; }
    }

    public DateTime ActivityFireWorksEnd {
        get { return m_ActivityFireWorksEnd; }
    }

    public void SetActivityFireWorksEnd(DateTime Time) {
        m_ActivityFireWorksEnd = Time;
    }

    public DateTime ActivityAllPeopleStart {
        get { return m_ActivityAllPeopleStart; }
    }

    /// <summary>
    /// Takes its arguments in the order time, level, index, as SetActivityRankStart does.
    /// SetActivityRechargeStart takes the same three values under the names Lvl and AwardIndex.
    /// </summary>
    public void SetActivityAllPeopleStart(DateTime Time, int lvl, int index) {
        m_ActivityAllPeopleStart = Time;
        m_ActivityAllPeopleAwardIndex = index;
        m_ActivityAllPeopleWorldLvl = lvl;
    }

    public int ActivityAllPeopleWorldLvl {
        get
        {
            // Reads mission data entry EMDI_SERVER_OPENED_TIME_DIFF_9 on each access.
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_SERVER_OPENED_TIME_DIFF_9);
        }
    }

    public int ActivityAllPeopleAwardIndex {
        get {
            return m_ActivityAllPeopleAwardIndex;
        }
    }

    public DateTime ActivityAllPeopleEnd {
        get { return m_ActivityAllPeopleEnd; }
    }

    public void SetActivityAllPeopleEnd(DateTime Time) {
        m_ActivityAllPeopleEnd = Time;
    }

    /// <summary>
    /// Each festival window has separate Set methods for its start and end. Nothing checks that the
    /// start comes before the end.
    /// </summary>
    public DateTime FestivalSignInStart {
        get { return m_FestivalSignInStart; }
    }

    public void SetFestivalSignInStart(DateTime Time) {
        m_FestivalSignInStart = Time;
    }

    public DateTime FestivalShopEnd {
        get { return m_FestivalShopEnd; }
    }

    public void SetFestivalShopEnd(DateTime Time) {
        m_FestivalShopEnd = Time;
    }

    public DateTime FestivalShopStart {
        get { return m_FestivalShopStart; }
    }

    public void SetFestivalShopStart(DateTime Time) {
        m_FestivalShopStart = Time;
    }

    public DateTime FestivalDropEnd {
        get { return m_FestivalDropEnd; }
    }

    public void SetFestivalDropEnd(DateTime Time) {
        m_FestivalDropEnd = Time;
    }

    public DateTime FestivalDropStart {
        get { return m_FestivalDropStart; }
    }

    public void SetFestivalDropStart(DateTime Time) {
        m_FestivalDropStart = Time;
    }

    public DateTime FestivalMonsterEnd {
        get { return m_FestivalMonsterEnd; }
    }

    public void SetFestivalMonsterEnd(DateTime Time) {
        m_FestivalMonsterEnd = Time;
    }

    public DateTime FestivalMonsterStart {
        get { return m_FestivalMonsterStart; }
    }

    public void SetFestivalMonsterStart(DateTime Time) {
        m_FestivalMonsterStart = Time;
    }

    public DateTime FestivalSignInEnd {
        get { return m_FestivalSignInEnd; }
    }

    public void SetFestivalSignInEnd(DateTime Time) {
        m_FestivalSignInEnd = Time;
    }

    public DateTime FesRandomShopStartTime {
        get { return m_FesRandomShopStartTime; }
    }

    public void SetFesRandomShopStartTime(DateTime Time) {
        m_FesRandomShopStartTime = Time;
    }

    public DateTime FesRandomShopEndTime {
        get { return m_FesRandomShopEndTime; }
    }

    public void SetFesRandomShopEndTime(DateTime Time) {
        m_FesRandomShopEndTime = Time;
    }

    public DateTime FesCarnivalStartTime {
        get { return m_FesCarnivalStartTime; }
    }

    public void SetFesCarnivalStartTime(DateTime Time) {
        m_FesCarnivalStartTime = Time;
    }

    public DateTime FesCarnivalEndTime {
        get { return m_FesCarnivalEndTime; }
    }

    public void SetFesCarnivalEndTime(DateTime Time) {
        m_FesCarnivalEndTime = Time;
    }

    public DateTime ActivityRankStart {
        get { return m_ActivityRankStart; }
    }

    /// <summary>
    /// Same three-value form as the other activity start setters. ActivityRankWorldLvl below reads
    /// mission data rather than returning a level stored here.
    /// </summary>
    public void SetActivityRankStart(DateTime Time, int lvl, int index) {
        m_ActivityRankStart = Time;
        m_ActivityRankAwardIndex = index;
        m_ActivityRankWorldLvl = lvl;
    }

    public int ActivityRankAwardIndex {
        get {
            return m_ActivityRankAwardIndex;
        }
    }

    /// <summary>
    /// These properties have public setters, unlike the Set-method pairs, so any code can change
    /// the window directly.
    /// </summary>
    public DateTime XianShiQiangGouEndTime {
        get {
            return m_XianShiQiangGouEndTime;
        }

        set {
            m_XianShiQiangGouEndTime = value;
        }
    }

    public DateTime XianShiQiangGouOpenTime {
        get {
            return m_XianShiQiangGouOpenTime;
        }

        set {
            m_XianShiQiangGouOpenTime = value;
        }
    }

    public int ActivityRankWorldLvl {
        get
        {
            // Reads mission data entry EMDI_SERVER_OPENED_TIME_DIFF_10 on each access.
            return GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDI_SERVER_OPENED_TIME_DIFF_10);
        }
    }

    public DateTime ActivityRankEnd {
        get { return m_ActivityRankEnd; }
    }

    public void SetActivityRankEnd(DateTime Time) {
        m_ActivityRankEnd = Time;
    }

    /// <summary>
    /// Get-only, so SetServerOpenDate is the only way to change it. The derived windows and
    /// GetGuildBattleTime depend on it.
    /// </summary>
    public DateTime ServerOpenDate {
        get { return m_ServerOpenDate; }
    }

    public DateTime TianXingBaoGeStartTime {
        get {
            return m_TianXingBaoGeStartTime;
        }

        set {
            m_TianXingBaoGeStartTime = value;
        }
    }

    public DateTime TianXingBaoGeEndTime {
        get {
            return m_TianXingBaoGeEndTime;
        }

        set {
            m_TianXingBaoGeEndTime = value;
        }
    }

    public DateTime OneRechargeStartTime {
        get {
            return m_OneRechargeStartTime;
        }

        set {
            m_OneRechargeStartTime = value;
        }
    }

    public DateTime OneRechargeEndTime {
        get {
            return m_OneRechargeEndTime;
        }

        set {
            m_OneRechargeEndTime = value;
        }
    }

    public DateTime OneConsumeStartTime {
        get {
            return m_OneConsumeStartTime;
        }

        set {
            m_OneConsumeStartTime = value;
        }
    }

    public DateTime OneConsumeEndTime {
        get {
            return m_OneConsumeEndTime;
        }

        set {
            m_OneConsumeEndTime = value;
        }
    }

    public DateTime TotalRechargeStartTime {
        get {
            return m_TotalRechargeStartTime;
        }

        set {
            m_TotalRechargeStartTime = value;
        }
    }

    public DateTime TotalRechargeEndTime {
        get {
            return m_TotalRechargeEndTime;
        }

        set {
            m_TotalRechargeEndTime = value;
        }
    }

    public DateTime TotalConsumeStartTime {
        get {
            return m_TotalConsumeStartTime;
        }

        set {
            m_TotalConsumeStartTime = value;
        }
    }

    public DateTime TotalConsumeEndTime {
        get {
            return m_TotalConsumeEndTime;
        }

        set {
            m_TotalConsumeEndTime = value;
        }
    }

    /// <summary>
    /// Each guild battle getter recomputes its value on every read, because the result depends on
    /// DateTime.Now. The ready, one-round and end-two-round times shift by one weekday, and the
    /// not-begin time by two.
    /// </summary>
    public int GuildBattleReadyTime {
        get { return GetGuildBattleTime(m_GuildBattleReadyTime); }
    }
    public int GuildBattleEndTwoRoundTime {
        get { return GetGuildBattleTime(m_GuildBattleEndTwoRoundTime); }
    }
    public int GuildBattleOneRoundTime
    {
        get { return GetGuildBattleTime(m_GuildBattleOneRoundTime); }
    }
    public int GuildBattleNotBeginTime {
        get { return GetGuildBattleTime(m_GuildBattleNotBeginTime, 2); }
    }

    /// <summary>
    /// While DateTime.Now is within three days of opening, replaces the digits of nTime above its
    /// lower four with a weekday number counted from the opening weekday. After that it returns
    /// nTime unchanged. Weekdays run from 1 for Monday to 7 for Sunday, and adding nAddDay wraps
    /// past 7 back to 1.
    /// </summary>
    private int GetGuildBattleTime(int nTime, int nAddDay = 1) {
        // Drops any time of day so that the three-day cutoff starts at midnight of the opening
        // date.
        DateTime timeMax = new DateTime(ServerOpenDate.Year, ServerOpenDate.Month, ServerOpenDate.Day);
        // DayOfWeek numbers Sunday as 0, so it is remapped to 7 to give a 1-7 week.
        int nWeek = timeMax.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)timeMax.DayOfWeek;
        // The cutoff is midnight three days after opening. The override applies only while
        // DateTime.Now is strictly before it.
        timeMax = timeMax.AddDays(3);

        if (timeMax > DateTime.Now) {
            // Example: a Saturday opening gives nWeek 6; with nAddDay 2 the sum 8 wraps to 1, so
            // nTime 31200 becomes 1*10000 + 1200 = 11200. With a Friday opening (5) and nAddDay 1,
            // nTime 51930 becomes 61930.
            return (nWeek + nAddDay > 7 ? nWeek + nAddDay - 7 : nWeek + nAddDay) * 10000 + nTime % 10000;
        }

        // From the cutoff on, the configured value is returned as given.
        return nTime;
    }

    /// <summary>
    /// Both pet experience times are get-only. SetPetExpCriticalTime derives them from the open
    /// date.
    /// </summary>
    public DateTime PetExpCriticalStartTime {
        get { return m_PetExpCriticalStartTime; }
    }

    public DateTime PetExpCriticalEndTime {
        get { return m_PetExpCriticalEndTime; }
    }

    public DateTime YunGouStartTime {
        get {
            return m_YunGouStartTime;
        }

        set {
            m_YunGouStartTime = value;
        }
    }

    public DateTime YunGouEndTime {
        get {
            return m_YunGouEndTime;
        }

        set {
            m_YunGouEndTime = value;
        }
    }

    public int ISCanShowCDk {
        get { return m_IsCanShowCDK; }
    }

    /// <summary>
    /// Any int is accepted and stored as is.
    /// </summary>
    public void SetCDKState(int index) {
        m_IsCanShowCDK = index;
    }

    public int LuckyRollABId { get; set; }
    public int LuckyRollRefreshType { get; set; }

    public DateTime LuckyRollEndTime { get { return m_LuckyRollEndTime; } set { m_LuckyRollEndTime = value; } }
    public DateTime LuckyRollStartTime { get { return m_LuckyRollStartTime; } set { m_LuckyRollStartTime = value; } }
    public int ChickenLittleId { get; set; }
    public DateTime ChickenLittleEndTime { get { return m_ChickenLittleEndTime; } set { m_ChickenLittleEndTime = value; } }
    public DateTime ChickenLittleStartTime { get { return m_ChickenLittleStartTime; } set { m_ChickenLittleStartTime = value; } }
    public DateTime ZhuTianBaoLunStartTime { get { return m_ZhuTianBaoLunStartTime; } set { m_ZhuTianBaoLunStartTime = value; } }
    public DateTime ZhuTianBaoLunEndTime { get { return m_ZhuTianBaoLunEndTime; } set { m_ZhuTianBaoLunEndTime = value; } }

    public DateTime StarCraftStartTime { get { return m_StarCraftStartTime; } set { m_StarCraftStartTime = value; } }
    public DateTime StarCraftEndTime { get { return m_StarCraftEndTime; } set { m_StarCraftEndTime = value; } }
    public bool IsShenYuOpen { get => m_IsShenYuOpen; set => m_IsShenYuOpen = value; }

    public int StarCraftActivityId { get; set; }
    public int StarCraftBaseId { get; set; }
    public int StarCraftGroup { get; set; }

    public DateTime TreasureHuntStartTime { get { return m_TreasureHuntStartTime; } set { m_TreasureHuntStartTime = value; } }
    public DateTime TreasureHuntEndTime { get { return m_TreasureHuntEndTime; } set { m_TreasureHuntEndTime = value; } }

    public int StarWishId { get; set; }
    public int StarWishWorldLevel { get; set; }
    public int StarWishGroup { get; set; }
    public DateTime StarWishEndTime { get { return m_StarWishEndTime; } set { m_StarWishEndTime = value; } }
    public DateTime StarWishStartTime { get { return m_StarWishStartTime; } set { m_StarWishStartTime = value; } }

    public int GreetingCardId { get; set; }
    public DateTime GreetingCardEndTime { get { return m_GreetingCardEndTime; } set { m_GreetingCardEndTime = value; } }
    public DateTime GreetingCardStartTime { get { return m_GreetingCardStartTime; } set { m_GreetingCardStartTime = value; } }

    /// <summary>
    /// Builds the date at midnight. DateTime's constructor throws ArgumentOutOfRangeException for
    /// an impossible date, such as month 13 or day 31 in a 30-day month. Call this before
    /// SetPetExpCriticalTime, SetLingYuanGouData and SetLevelRewardData. Those methods copy from
    /// the open date once and are not recomputed if it changes later.
    /// </summary>
    public void SetServerOpenDate(int nYear, int nMonth, int nDay) {
        m_ServerOpenDate = new DateTime(nYear, nMonth, nDay);
    }

    /// <summary>
    /// Stores the four raw values in the parameter order begin, startone, endtwo, notbegin. The
    /// matching getters adjust them only when they are read.
    /// </summary>
    public void SetGuildBattleTime(int begin, int startone, int endtwo, int notbegin) {
        m_GuildBattleReadyTime = begin;
        m_GuildBattleOneRoundTime = startone;
        m_GuildBattleEndTwoRoundTime = endtwo;
        m_GuildBattleNotBeginTime = notbegin;
    }

    /// <summary>
    /// The start is nAddDays after the open date and the end is nDuration days after the start. For
    /// example, nAddDays 1 and nDuration 3 give open+1 to open+4 days, both at midnight. Negative
    /// values move the window earlier, and AddDays throws if the result leaves DateTime's range.
    /// </summary>
    public void SetPetExpCriticalTime(int nAddDays, int nDuration) {
        m_PetExpCriticalStartTime = m_ServerOpenDate.AddDays(nAddDays);
        m_PetExpCriticalEndTime = m_PetExpCriticalStartTime.AddDays(nDuration);
    }

    /// <summary>
    /// Returns how many mirrors the current scene has at today's server age. It returns 0 when the
    /// scene has no FB_SceneMirror row or when no day gap is greater than the days since opening.
    /// Otherwise it returns the count paired with the first day gap that is greater.
    /// </summary>
    public int GetCurSceneMirrorCount() {
        int count = 0;

        // Keyed by the player's current scene class id, so the result changes when the player
        // changes scene.
        Shark.FB_SceneMirror sceneMirror = FB_SceneMirrorProvider.Instance.GetDataById(GameManager.Instance.PlayerDataPool.CurSceneClassId);

        if (sceneMirror == null) {
            return count;
        }

        // TimeSpan.Days truncates, so this is a count of whole days. Any time on the opening day
        // counts as 0, and a time before opening gives 0 or a negative number.
        int serverOpenDays = (DateTime.Now - ServerOpenDate).Days;
        // Entries are checked in table order and the first match wins. Example: with gaps {3, 7}
        // and counts {2, 4}, day 5 fails 5 < 3 and passes 5 < 7, giving 4. At day 10 neither entry
        // matches and the result stays 0.
        for (int i = 0; i < sceneMirror.DayGapListLength; i++) {
            if (serverOpenDays < sceneMirror.GetDayGapList(i)) {
                count = sceneMirror.GetMirrorCountList(i);
                break;
            }
        }
        return count;
    }

    public DateTime TreasurePlaceStartTime { get; set; }
    public DateTime TreasurePlaceEndTime { get; set; }
    public int TreasurePlaceNumOfIndex { get; set; }
    public int TreasurePlaceWorldLvl { get; set; }

    //运营活动BaseId;
    public int ActivityIdDrop { get; set; }
    /// <summary>
    /// Operational activity ids are plain auto-properties, set and read independently of the
    /// activity windows above.
    /// </summary>
    public int ActivityIdSign { get; set; }
    public int ActivityIdRecharge { get; set; }
    public int ActivityIdExchange { get; set; }
    public int ActivityIdExpAdd { get; set; }
    public int ActivityIdExpAdd2 { get; set; }

    public DateTime SealStart { get; set; }
    public DateTime SealEnd { get; set; }
    public long SealEndlong { get; set; }

    /// <summary>
    /// World Cup times are get-only and set through the Set methods that take a long. Those methods
    /// convert the value with Shark.TimeCheckHelp.SetTimeLongToDateTime.
    /// </summary>
    public DateTime WorldCupBeginTime { get { return m_WorldCupBeginTime; } }

    public DateTime WorldCupEndTime { get { return m_WorldCupEndTime; } }

    public DateTime WorldCupPointShopEndTime { get { return m_WorldCupPointShopEndTime; } }

    public DateTime WorldCupNotActiveTime { get { return m_WorldCupNotActiveTime; } }

    public long WorldCupRankRewardTime { get { return m_WorldCupRankRewardTime; } }

    /// <summary>
    /// The unit and epoch of the long are whatever SetTimeLongToDateTime expects. All four World
    /// Cup time setters go through the same helper.
    /// </summary>
    public void SetWorldCupBeginTime(long lTime) {
        m_WorldCupBeginTime = Shark.TimeCheckHelp.SetTimeLongToDateTime(lTime);
    }

    public void SetWorldCupEndTime(long lTime) {
        m_WorldCupEndTime = Shark.TimeCheckHelp.SetTimeLongToDateTime(lTime);
    }

    public void SetWorldCupPointShopEndTime(long lTime) {
        m_WorldCupPointShopEndTime = Shark.TimeCheckHelp.SetTimeLongToDateTime(lTime);
    }

    public void SetWorldCupNotActiveTime(long lTime) {
        m_WorldCupNotActiveTime = Shark.TimeCheckHelp.SetTimeLongToDateTime(lTime);
    }

    /// <summary>
    /// Stored without conversion, so WorldCupRankRewardTime returns a long rather than a DateTime.
    /// </summary>
    public void SetWorldCupRankRewardTime(long lTime) {
        m_WorldCupRankRewardTime = lTime;
    }

    public long LevelSealOneHalfRate { get => m_LevelSealOneHalfRate; set => m_LevelSealOneHalfRate = value; }

    public long LevelSealDoubleRate { get => m_LevelSealDoubleRate; set => m_LevelSealDoubleRate = value; }

    public DateTime LingYuanGouStart { get { return m_LingYuanGouStart; } }

    public DateTime LingYuanGouEnd { get { return m_LingYuanGouEnd; } }

    /// <summary>
    /// Same derivation as SetPetExpCriticalTime: the start is the open date plus nAddDays at
    /// midnight, and the end is nDuration days after the start.
    /// </summary>
    public void SetLingYuanGouData(int nAddDays, int nDuration) {
        m_LingYuanGouStart = m_ServerOpenDate.AddDays(nAddDays);
        m_LingYuanGouEnd = m_LingYuanGouStart.AddDays(nDuration);
    }

    public DateTime LevelRewardStart { get { return m_LevelRewardStart; } }

    public DateTime LevelRewardEnd { get { return m_LevelRewardEnd; } }

    public void SetLevelRewardData(int nAddDays, int nDuration) {
        // The start is shifted 5 hours past midnight but the end is not. With nAddDays 2 and
        // nDuration 3, the window runs from 05:00 on open+2 days to 00:00 on open+5 days. With
        // nDuration 0, the end falls 5 hours before the start.
        m_LevelRewardStart = m_ServerOpenDate.AddDays(nAddDays).AddHours(5);
        m_LevelRewardEnd = m_ServerOpenDate.AddDays(nAddDays + nDuration);
    }

    /// <summary>
    /// The marry activity window and type are plain read-write pairs over private fields, with no
    /// ordering check.
    /// </summary>
    public DateTime MarryPerfectLoverStart {
        get { return m_MarryPerfectLoverStart; }
        set { m_MarryPerfectLoverStart = value; }
    }

    public DateTime MarryPerfectLoverEnd {
        get { return m_MarryPerfectLoverEnd; }
        set { m_MarryPerfectLoverEnd = value; }
    }

    public int MarryPerfectActivityType {
        get { return m_MarryPerfectActivityType; }
        set { m_MarryPerfectActivityType = value; }
    }

    #region Merge界面数据
    /// <summary>
    /// Merge screen data: each activity has its own auto-property start, end and ids. None of them
    /// are linked to the Merge Set methods earlier in the class.
    /// </summary>
    public DateTime MergeXianShiQiangGouStartTime { get; set; }
    public DateTime MergeXianShiQiangGouEndTime { get; set; }
    public int MergeXianShiQiangGouActBaseId { get; set; }

    public DateTime MergeTouZiStartTime { get; set; }
    public DateTime MergeTouZiEndTime { get; set; }
    public int MergeTouZiActId { get; set; }
    public int MergeTouZiActBaseId { get; set; }

    public DateTime MergeTotalRechargeStartTime { get; set; }
    public DateTime MergeTotalRechargeEndTime { get; set; }
    public int MergeTotalRechargeActId { get; set; }
    public int MergeTotalRechargeActBaseId { get; set; }
    #endregion

    /// <summary>
    /// Field declared next to its property. Together they behave as a plain read-write property
    /// with no check.
    /// </summary>
    private DateTime m_JianBaoGeStartTime;
    public DateTime JianBaoGeStartTime
    {
        get { return m_JianBaoGeStartTime; }
        set { m_JianBaoGeStartTime = value; }
    }

    private DateTime m_JianBaoGeEndTime;
    public DateTime JianBaoGeEndTime
    {
        get { return m_JianBaoGeEndTime; }
        set { m_JianBaoGeEndTime = value; }
    }
    private int m_JianActivityBaseId;
    public int JianActivityBaseId
    {
        get { return m_JianActivityBaseId; }
        set { m_JianActivityBaseId = value; }
    }


    /// <summary>
    /// Same field-plus-property shape as the JianBaoGe values above.
    /// </summary>
    private DateTime m_NiuDanJiStartTime;
    public DateTime NiuDanJiStartTime
    {
        get { return m_NiuDanJiStartTime; }
        set { m_NiuDanJiStartTime = value; }
    }

    private DateTime m_NiuDanJiEndTime;
    public DateTime NiuDanJiEndTime
    {
        get { return m_NiuDanJiEndTime; }
        set { m_NiuDanJiEndTime = value; }
    }
    private int m_NiuDanJiActivityBaseId;
    public int NiuDanJiActivityBaseId
    {
        get { return m_NiuDanJiActivityBaseId; }
        set { m_NiuDanJiActivityBaseId = value; }
    }


    #region 秘境精英商店
    /// <summary>
    /// Shop windows and base ids are stored as given and stay default(DateTime) or 0 until
    /// assigned.
    /// </summary>
    public DateTime MiJuanShopStartTime { get; set; }
    public DateTime MiJuanShopEndTime { get; set; }
    public int MiJuanShopActivityBaseId { get; set; }

    public DateTime MiBaoShopStartTime { get; set; }
    public DateTime MiBaoShopEndTime { get; set; }
    public int MiBaoShopActivityBaseId { get; set; }
    #endregion

    #region 星舞兑换时间
    /// <summary>
    /// Exchange window and base id are set independently of each other.
    /// </summary>
    public DateTime XinWuExchangeStartTime { get; set; }
    public DateTime XinWuExchangeEndTime { get; set; }
    public int XinWuExchangeActivityBaseId { get; set; }
    #endregion

    #region 黑卡活动时间
    /// <summary>
    /// Ticket and bonus periods are two separate windows, with no enforced order between them.
    /// </summary>
    public DateTime BlackCardTicketStartTime { get; set; }
    public DateTime BlackCardTicketEndTime { get; set; }
    public DateTime BlackCardBonusStartTime { get; set; }
    public DateTime BlackCardBonusEndTime { get; set; }

    #endregion

    #region 祝福活动
    /// <summary>
    /// Pray activity values are set one by one, so a reader can see a new id next to an older
    /// window until every property is assigned.
    /// </summary>
    public DateTime ActivityPrayStartTime { get; set; }
    public DateTime ActivityPrayEndTime { get; set; }
    public int ActivityPrayActivityId { get; set; }
    public int ActivityPrayBaseId { get; set; }
    public int ActivityPrayWorldLevel { get; set; }
    #endregion

    #region 七宝阁抽卡新需求
    /// <summary>
    /// Refresh type stored as given; this class does not interpret its values.
    /// </summary>
    public int QiYuanBaoGeFreshType { get; set; }
    #endregion

    #region 砸蛋活动
    /// <summary>
    /// Egg and apple activities share the same six-property shape. The class stores
    /// ActivityEggParam and ActivityAppleParam but never reads them.
    /// </summary>
    public DateTime ActivityEggStartTime { get; set; }
    public DateTime ActivityEggEndTime { get; set; }
    public int ActivityEggActivityId { get; set; }
    public int ActivityEggBaseId { get; set; }
    public int ActivityEggWorldLevel { get; set; }
    public int ActivityEggParam { get; set; }
    #endregion

    #region 摘苹果活动
    public DateTime ActivityAppleStartTime { get; set; }
    public DateTime ActivityAppleEndTime { get; set; }
    public int ActivityAppleActivityId { get; set; }
    public int ActivityAppleBaseId { get; set; }
    public int ActivityAppleWorldLevel { get; set; }
    public int ActivityAppleParam { get; set; }
    #endregion

    #region 百万积节
    /// <summary>
    /// Two independent windows, each with its own refresh type. The second set, suffixed 2, is not
    /// derived from the first.
    /// </summary>
    public DateTime BaiWanJiJieStartTime { get; set; }
    public DateTime BaiWanJiJieEndTime { get; set; }
    public int BaiWanJiJieRefreshType { get; set; }

    public DateTime BaiWanJiJieStartTime2 { get; set; }
    public DateTime BaiWanJiJieEndTime2 { get; set; }
    public int BaiWanJiJieRefreshType2 { get; set; }
    #endregion
}
