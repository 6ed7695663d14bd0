/*
 * Keeps the client copy of a player's card state: per-card counts and levels, per star picture
 * state, power, extra-property gear ids and challenge counts, plus reward lists and UI flags.
 * Server messages come in through FillCards, UpdateCardData, UpdateJiBanData, Lighten, Redraw and
 * Challenge. Each one overwrites these arrays and then fires CEventManager events and red-point
 * checks so the panels refresh. Query methods join the arrays with the FB_* table providers to
 * decide what can be activated, levelled up or lightened, and CheckCardBtnHint combines those
 * answers into one red-point flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System.Text;
using Games.LogicObj;

/*
 * 用于处理与原画系统相关的所有数据，包括：
 *      1. 卡牌数量
 *      2. 原画状态
 *      3. 原画属性加成
 *      4. 原画挑战次数
 */
public class CardGameData
{
    #region 常量

    /// <summary>
    /// 最大卡牌数量
    /// </summary>
    public const int Max_Card_Count = 256;
    /// <summary>
    /// 最大羁绊数量
    /// </summary>
    public const int Max_JiBan_Count = 128;
    /// <summary>
    /// 挑战最大次数
    /// </summary>
    public const int Max_Challenge_Count = 3;

    /// <summary>
    /// Mods factor used for get fraction percentage
    /// </summary>
    public const float DIVISION_FACTOR = 100.0f;
    /// <summary>
    /// 卡牌的最高等级
    /// </summary>
    public const float Max_Card_QualityLevel_Count = 28.0f;

    /// <summary>
    /// 卡牌物品基础ID
    /// </summary>
    public const int CardItemMod = 120000000;

    /// <summary>
    /// 卡牌物品ID计算系数
    /// </summary>
    public const int CardItemFator = 100;

    #endregion

    /// <summary>
    /// Resource names looked up by position, so index 0 gives "card_0"; the order of entries is
    /// what maps a value to a sprite.
    /// </summary>
    public static string[] m_quanlityResName = new string[] {"card_0","card_1","card_2","card_3","card_4","card_5"};

	/// <summary>
	/// Seven entries, one for each eCardQuanlity value in order from WHITE to GOLD, so casting a
	/// quality to int gives the matching card item frame name.
	/// </summary>
	public static string[] m_cardItemQualityResName = new string[]{"card_white","card_green","card_blue","card_purple","card_orange","card_red","card_gold"};

	/// <summary>
	/// Seven quality-level sprite names, indexed the same way as eCardQuanlity.
	/// </summary>
	public static string[] m_qualityLevelResName = new string[]{"Quality_0","Quality_1","Quality_2","Quality_3","Quality_4","Quality_5","Quality_6"};

    /// <summary>
    /// The large quality icon names, with the same seven-entry order as the arrays above.
    /// </summary>
    public static string[] m_qualityIconResName = new string[] { "QualityBig_0", "QualityBig_1", "QualityBig_2", "QualityBig_3", "QualityBig_4", "QualityBig_5", "QualityBig_6" };


    /// <summary>
    /// GetCardQuality casts a table's InitQuality value straight to this enum, so the numeric
    /// values must match the quality numbers stored in the card table.
    /// </summary>
    public enum eCardQuanlity : int
    {
        WHITE = 0,
        GREEN = 1,
        BLUE = 2,
        PURPLE = 3,
        ORANGE = 4,
        RED = 5,
        GOLD = 6
    }

    /// <summary>
    /// 进入卡牌商城的来源
    /// </summary>
    public enum eGoToCardShopType : int
    {
        None = 0,
        FromCardTab = 1,
        FromStarPictureTab = 2
    }

    /// <summary>
    /// 卡牌对应的数量
    /// </summary>
    public int[] m_Cards;
    /// <summary>
    /// 羁绊状态
    /// </summary> 
    public byte[] m_spState;
    /// <summary>
    /// 额外属性ID1
    /// </summary>
    public byte[] m_spExtraPropGearId1;
    /// <summary>
    /// 额外属性ID2
    /// </summary>
    public byte[] m_spExtraPropGearId2;
    /// <summary>
    /// 原画力
    /// </summary>
    public byte[] m_spStarPower;
    /// <summary>
    /// 原画挑战次数
    /// </summary>
    public byte[] m_spChallengeCount;
    /// <summary>
    /// 卡牌等级
    /// </summary>
    public byte[] m_CardLevels;
    /// <summary>
    /// 已经领取的奖励列表
    /// </summary>
    public List<int> m_AlreadyGetRewardList;

    /// <summary>
    /// 最终翻牌物品ID列表
    /// </summary>
    public List<int> m_CardFlopRewardIdList;

    /// <summary>
    /// 最终翻牌物品数量列表
    /// </summary>
    public List<int> m_CardFlopRewardCountList;

         /// <summary>
        /// 是否打开面板
        /// </summary>
        public bool ShouldOpenPanel { get; set; }

        /// <summary>
        /// 打开面板的羁绊ID
        /// </summary>
        public int OpenPanelForStarPictureId { get; set; }

        /// <summary>
        /// 进入卡牌商城类型
        /// </summary>
        public eGoToCardShopType GoToCardShopType { get; set; }

        /// <summary>
        /// 是否屏蔽元宝购买提示
        /// </summary>
        public bool NoMoreWarningYunaBaoConsume { get; set; }   

    public int CardRankStatu
    {
        get;
        set;
    }

    /// <summary>
    /// 自动化设置状态
    /// </summary>
     public int AutoMaticStatu { get; set; }

    /// <summary>
    /// The constructor only calls CleanUp, so a new instance starts with zeroed arrays and empty
    /// lists of the sizes set by the constants.
    /// </summary>
    public CardGameData()
    {
        CleanUp();
    }

    /// <summary>
    /// Allocates new arrays and lists rather than clearing the old ones, so any outside code still
    /// holding an old array reference will not see later updates. CarScore, CardRankStatu,
    /// AutoMaticStatu and OpenPanelForStarPictureId are left as they are here.
    /// </summary>
    public void CleanUp()
    {
        ShouldOpenPanel = false;
        GoToCardShopType = eGoToCardShopType.None;
        // One slot per card id from 1 to 256. Slot cardId - 1 holds the count, and m_CardLevels
        // uses the same indexing for the level.
        m_Cards = new int[Max_Card_Count];
        m_CardLevels = new byte[Max_Card_Count];
        NoMoreWarningYunaBaoConsume = false;

        // This array is read in two ways. GetStarPictureState treats a value as a star picture
        // state, while GetJiBanLevel and SetJiBanLevel treat it as a JiBan level. Lighten and
        // Redraw write the values 1 and 2 into it.
        m_spState = new byte[Max_JiBan_Count];
        m_spExtraPropGearId1 = new byte[Max_JiBan_Count];
        m_spExtraPropGearId2 = new byte[Max_JiBan_Count];
        m_spStarPower = new byte[Max_JiBan_Count];
        m_spChallengeCount = new byte[Max_JiBan_Count];
        m_AlreadyGetRewardList = new List<int>();
        m_CardFlopRewardIdList = new List<int>();
        m_CardFlopRewardCountList = new List<int>();
    }

    /// <summary>
    /// 卡牌战斗力
    /// </summary>
    public int CarScore { get;  set; }
    
    /// <summary>
    /// 设置卡牌数量
    /// </summary>
    /// <param name="cardId">卡牌ID </param>
    /// <param name="cardCount">卡牌数量</param>
    private void PrivateSetCardCount(int cardId, int cardCount)
    {
        // Card ids are 1-based, so 0, negative ids and ids above 256 are ignored instead of
        // indexing outside the array.
        if (cardId <= 0 || cardId > Max_Card_Count)
        {
            return;
        }
        // Id 1 is stored at index 0, and so on up to id 256 at index 255.
        m_Cards[cardId - 1] = cardCount;
    }

    /// <summary>
    /// 获取卡牌数量
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <returns>卡牌数量</returns>
    private int PrivateGetCardCount(int cardId)
    {
        if (cardId <= 0 || cardId > Max_Card_Count)
        {
            return 0;
        }
        return m_Cards[cardId - 1];
    }

    /// <summary>
    /// 设置卡牌数量
    /// </summary>
    /// <param name="cardId">卡牌ID </param>
    /// <param name="cardCount">卡牌数量</param>
    public void SetCardCount(int cardId, int cardCount)
    {
        // Reduces a card item id to a plain card id before storing. For example, 120000007 %
        // 120000000 = 7, which goes to slot 6. A plain id such as 7 passes through unchanged, so
        // both forms reach the same slot.
        PrivateSetCardCount(cardId % CardItemMod, cardCount);
    }

    /// <summary>
    /// 获取卡牌数量
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <returns>卡牌数量</returns>
    public int GetCardCount(int cardId)
    {
        // Uses the same modulo reduction as SetCardCount. Ids that fall outside 1..256 after the
        // reduction read as 0.
        return PrivateGetCardCount(cardId % CardItemMod);
    }

    /// <summary>
    /// 设置卡牌等级
    /// </summary>
    /// <param name="cardId">卡牌ID </param>
    /// <param name="cardLevel">卡牌等级</param>
    private void PrivateSetCardLevel(int cardId, byte cardLevel)
    {
        if (cardId <= 0 || cardId > Max_Card_Count)
        {
            return;
        }
        m_CardLevels[cardId - 1] = cardLevel;
    }

    /// <summary>
    /// 获取卡牌等级
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <returns>卡牌等级</returns>
    private byte PrivateGetCardLevel(int cardId)
    {
        if (cardId <= 0 || cardId > Max_Card_Count)
        {
            return 0;
        }
        return m_CardLevels[cardId - 1];
    }

    /// <summary>
    /// 设置卡牌等级
    /// </summary>
    /// <param name="cardId">卡牌ID </param>
    /// <param name="cardLevel">卡牌等级</param>
    public void SetCardLevel(int cardId, byte cardLevel)
    {
        // Same id reduction as SetCardCount, applied to the level array.
        PrivateSetCardLevel(cardId % CardItemMod, cardLevel);
    }

    /// <summary>
    /// 获取卡牌等级
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    /// <returns>卡牌等级</returns>
    public byte GetCardLevel(int cardId)
    {
        // Returns 0 for ids out of range. Because a level above 0 is what IsLightened treats as
        // lit, out-of-range ids always read as not lit.
        return PrivateGetCardLevel(cardId % CardItemMod);
    }

    /// <summary>
    /// 获取卡牌的品质
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    public eCardQuanlity GetCardQuality(int cardId)
    {
        // The lookup uses the id exactly as passed, with no modulo reduction. A missing row falls
        // back to WHITE instead of failing.
        var cardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        if(cardBase == null)
        {
            return eCardQuanlity.WHITE;
        }
        return (eCardQuanlity)cardBase.InitQuality;
    }

    /// <summary>
    /// 填充所有卡牌数据(服务器 --> 客户端)
    /// </summary>
    /// <param name="card">SMDCard.class</param>
    public void FillCards(SMDCard card)
    {
        // Copies the server list element by element into the fixed 256-slot array. The loop bound
        // comes from the message, so the message must not carry more entries than Max_Card_Count.
        for (int i = 0; i < card.m_Cards.Count; i++)
        {
            m_Cards[i] = card.m_Cards[i];
        }

        // Each Array.Copy takes its length from the source array. Slots beyond the source length
        // keep their previous values instead of being cleared.
        System.Array.Copy(card.m_CardLevels, m_CardLevels, card.m_CardLevels.Length);
        System.Array.Copy(card.m_spState, m_spState, card.m_spState.Length);
        System.Array.Copy(card.m_spExtraPropGearId1, m_spExtraPropGearId1, card.m_spExtraPropGearId1.Length);
        System.Array.Copy(card.m_spExtraPropGearId2, m_spExtraPropGearId2, card.m_spExtraPropGearId2.Length);
        System.Array.Copy(card.m_spStarPower, m_spStarPower, card.m_spStarPower.Length);
        System.Array.Copy(card.m_spChallengeCount, m_spChallengeCount, card.m_spChallengeCount.Length);
        // CarScore is set straight from the message here, separately from the money value that
        // UpdateCardScore maintains.
        CarScore = card.m_cardScore;
        // Card red points are recomputed only when the card function's bit is set in the player's
        // function-open flags, so a full sync before unlock fires no red-point event.
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)SystemFunctionOpen.SFO_Card))
        {
            GameManager.gameManager.UpAndRedPointManager.CheckCard();
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
        }
    }

    /// <summary>
    /// 更新羁绊信息
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateJiBanData(GC_JiBan_LevelUp_Ret vMsg)
    {
        // The level is stored in the shared m_spState slot. The JiBan panels, the red-point
        // manager and the card panel are then notified in that order, after the data has already
        // changed.
        SetJiBanLevel(vMsg.jiBanId, vMsg.jiBansLevel);

        // 更新UI
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJiBanTableItemInfo, vMsg.jiBanId);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJiBanPanel);

        GameManager.gameManager.UpAndRedPointManager.CheckCard();
        GameManager.gameManager.UpAndRedPointManager.CheckCardFetterRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardRankRedPoint, false);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
    }

    /// <summary>
    /// 更新卡牌数据
    /// </summary>
    /// <param name="vMsg"></param>
    public void UpdateCardData(GC_Update_Card_Data vMsg)
    { 
        // Three exclusive paths: isCardBreak for decomposition, isCardLevelUp for training, and
        // otherwise a card gain such as a summon. All three then fall through to the shared
        // red-point refresh at the end.
        if(vMsg.isCardBreak)
        {      
            // 是否分解
            int nCount = 0;
            int nItemTempCount = 0;

            // An empty decomCardCount means the decomposed amount has to be worked out from the
            // drop in each card's count. A filled list gives the amounts directly, one per entry
            // of cardsId.
            if (vMsg.decomCardCount.Count == 0)
            {
                for (int i = 0; i < vMsg.cardsId.Count; i++)
                {
                    // The difference is taken before SetCardCount overwrites the slot. For
                    // example, an old count of 5 and a new amount of 2 gives 3, which is added to
                    // nCount. Increases give a negative difference and are not counted.
                    nItemTempCount = GetCardCount((int)vMsg.cardsId[i]) - vMsg.cardsAmount[i];
                    SetCardCount((int)vMsg.cardsId[i], vMsg.cardsAmount[i]);
                    // 拆分的是卡牌
                    if (nItemTempCount > 0)
                    {
                        nCount += nItemTempCount;
                    }
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_CardItemInfoUpdate, (int)vMsg.cardsId[i]);
                }
            }
            else
            {
                //跨服分解者
                for (int i = 0; i < vMsg.cardsId.Count; i++)
                {
                    // decomCardCount is indexed in step with cardsId, so it must hold at least as
                    // many entries.
                    nCount += vMsg.decomCardCount[i];
                    SetCardCount((int)vMsg.cardsId[i], vMsg.cardsAmount[i]);
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_CardItemInfoUpdate, (int)vMsg.cardsId[i]);
                }
               
            }

            // The tip reports the number of cards decomposed and the score gained, and it is shown
            // only when the score went up.
            if ( vMsg.addScore > 0)
            {
                MessageTipManager.ShowTips((int)StringIdOfDictionary.DI_JiangBeiGetWithoutProgress, new object[] { nCount, vMsg.addScore });
            }

            // The score is taken as given by the server, not worked out from the cards removed.
            CarScore = vMsg.cardScore;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainCardCount);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
        }
        else if(vMsg.isCardLevelUp)
        {
            //因为客户端驯服奖章时是一张牌一张牌驯服的，卡牌驯服回来以后还没被服务器清空，有可能造成之前选择的牌在升级后因为残存牌的缘故没有离开UI
            for (int i = 0; i < vMsg.cardsId.Count; i++)
            {
                // Count and level are both overwritten from the message, and per-card events fire
                // at once so each card's UI reflects the new level before the next card is
                // processed.
                SetCardCount((int)vMsg.cardsId[i], vMsg.cardsAmount[i]);
                SetCardLevel((int)vMsg.cardsId[i], vMsg.cardsLevel[i]);

                // The true flag marks this update as coming from the level-up path. The gain path
                // below passes false.
                CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_UpdateCardTrainInfo, (int)vMsg.cardsId[i], true);
                CEventManager.Instance.FireEvent<int>(EEventType.Event_CardItemInfoUpdate, (int)vMsg.cardsId[i]);

                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
                CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateChapterStarPictureLightenedCount, vMsg.cardsId[i]);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateJiBanPanel);

            }
            // The card red point is checked once after all levelled cards are written, not once
            // per card.
            GameManager.gameManager.UpAndRedPointManager.CheckCard();
        }
        else
        {
            // Holds each card's change in count, at the same index as the message lists.
            int[] cardsResult = new int[vMsg.cardsAmount.Count];
            Shark.FB_CardBase cardbase;
            StringBuilder  fb = new StringBuilder();
            StringBuilder blankStr = new StringBuilder();
            for (int i = 0; i < vMsg.cardsId.Count; i++)
            {
                // Cards with no table row are skipped completely, including the count update
                // below, so their stored count stays unchanged.
                cardbase = FB_CardBaseProvider.Instance.GetDataById(vMsg.cardsId[i]);
                if (cardbase == null)
                {
                    continue;
                }
                // New amount minus the stored amount. For example, 3 after holding 1 gives 2, a
                // gain of two copies. The result must be computed before SetCardCount runs further
                // down.
                cardsResult[i] = vMsg.cardsAmount[i] - GetCardCount(vMsg.cardsId[i]);
                if (cardsResult[i] > 0)
                { 
                    // The colour prefix for the quality is closed by the "[-]" appended after the
                    // name, so the coloured span covers just the card name.
                    string cardName = UIManager.Get3rdLevelUIColorByQuality(cardbase.Quality);
                    if (!vMsg.isNoTips)
                    {
                        fb.Append(cardName)
                      .Append(cardbase.CardName)
                      .Append("[-]")
                      .Append(" x")
                      .Append(cardsResult[i])
                      .Append(" ");
                    }

                    // When no score was awarded, each gained card is also written to the personal
                    // chat channel with its gained amount.
                    if (vMsg.addScore <= 0)
                    {
                        string temp = cardName +
                        cardbase.CardName +
                        "[-]";
                        GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_CardRepeat, temp, cardsResult[i]);

                        
                    }
                }
                else if (cardsResult[i] == 0)
                {
                    // Cards whose count did not change are listed by name. This list feeds the
                    // messages about existing cards being recycled for score.
                    blankStr.Append(cardbase.CardName).Append(" ");
                }
                // Written only after the difference above, so the next GetCardCount call for a
                // repeated id in the same message already sees this new amount.
                SetCardCount((int)vMsg.cardsId[i], vMsg.cardsAmount[i]);
                CEventManager.Instance.FireEvent<int>(EEventType.Event_CardItemInfoUpdate, (int)vMsg.cardsId[i]);
                CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_UpdateCardTrainInfo, (int)vMsg.cardsId[i], false);
            }
            CarScore = vMsg.cardScore;
            // 提示两种情况:
            //	情况1:	当牌库里已经存在A牌，再获得一张A牌时，提示信息为“[A怪兽卡]x1 转换为奖章 +50”
            //  情况2:	当有多张获得卡牌A、B、C，并且获得的奖章数为0，提示信息显示为"原画A，原画B,原画C已存在，回收 获得50奖章"  
            string msg = "";
            // Set only in the case where every card was converted to score. It makes the tip show
            // even when the message asks for no tips.
            bool bIsPrint = false;
            if (vMsg.addScore > 0)
            {

                // 没有新获得的卡牌，全部转换为奖杯
                if (string.IsNullOrEmpty(fb.ToString()))
                {
                    // Nothing in fb means no card count rose. The message is built from the
                    // unchanged card names and the score gained.
                    int cardIds = (int)StringIdOfDictionary.DI_NameHuiShouGetjiangBei;

                    // 只转换为奖杯并进行飘提示   (已存在的卡牌, 转换的奖杯)  
                    msg = StrDictionary.GetClientDictionaryString(cardIds, blankStr.ToString(), vMsg.addScore);

                    // 只有这种情况才会强制提示
                    bIsPrint = true;     
                }
                // 存在卡牌转换为奖杯
                else
                {
                    // Some cards were gained and some score was awarded, so the message carries
                    // both the gained list and the unchanged list.
                    msg = StrDictionary.GetClientDictionaryString((int)StringIdOfDictionary.DI_Get_Card_Chang, fb.ToString(),blankStr.ToString(), vMsg.addScore);
                }
            }
            else
            {
                // 召唤并没有获得卡牌，系统并没有转换成奖章
                if (!(string.IsNullOrEmpty(fb.ToString())))
                {
                    // With no score, a message is built only when cards were gained. If neither
                    // happened, msg stays empty and no tip is shown.
                    msg = StrDictionary.GetClientDictionaryString((int)StringIdOfDictionary.DI_NameYiCunZai, fb.ToString());
                }
                
            }

            // When asked, the score is also pushed into the money store through UpdateCardScore
            // with tips enabled, which shows the money-gain tip for any increase.
            if (vMsg.isSyncCardScore)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateCardScore, vMsg.cardScore);
                UpdateCardScore(vMsg.cardScore, false);
            }

        // 未屏蔽提示 _OR_ 只转换了奖杯，且有提示内容时飘提示
        if ((!vMsg.isNoTips || bIsPrint) && !string.IsNullOrEmpty(msg))
            {
                // Shown when tips are allowed, or when bIsPrint forces it, and only if a message
                // was actually built.
                MessageTipManager.ShowTips(msg);
            }

            // 这里更新UI(进度条/图鉴/星图面板界面)
            CEventManager.Instance.FireEvent<int, List<int>, List<int>>(EEventType.Event_UpdateSingleCardCount, CarScore, vMsg.cardsId, vMsg.cardsAmount);

            // The single-count event above carries the whole id and amount lists, and then the
            // main count and button red point refresh.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainCardCount);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
            GameManager.gameManager.UpAndRedPointManager.CheckCard();

            fb = null;
            blankStr = null;
        }
        // This runs after every branch, so red points for activation, JiBan, chapters and the card
        // panel are always rechecked after any card update.
        GameManager.gameManager.UpAndRedPointManager.CheckCardActiveRedPoint();
        GameManager.gameManager.UpAndRedPointManager.CheckCardFetterRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardRankRedPoint, false);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardJiBanRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckChapterTabRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
    }

    /// <summary>
    /// 更新卡牌战斗力(从服务器同步卡牌战斗力到客户端)
    /// </summary>
    /// <param name="nSyncCardScore">服务器同步的卡牌战斗力</param>
    /// <param name="bIsNoTip">是否不提示</param>
    public void UpdateCardScore(int nSyncCardScore, bool bIsNoTip = true)
    {
        // The main player is fetched only to decide whether the chat line below is added. The
        // money tip itself does not depend on it.
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
        // The old score is read before SetMoney so the difference can be reported. For example,
        // going from 100 to 130 shows +30.
        int nOldCardScore = money.GetMoney_CardScore();        // 卡牌战斗力

        money.SetMoney(MONEYTYPE.MONEY_CARDSCORE, nSyncCardScore);

        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateCardScore, money.GetMoney_CardScore());
        // Tips appear only for an increase and only when bIsNoTip is false. The default of true
        // keeps plain calls silent.
        if (money.GetMoney_CardScore() - nOldCardScore > 0 && !bIsNoTip)
        {
            MessageTipManager.ShowMoneyTips(Utils.GetMoneyName(MONEYTYPE.MONEY_CARDSCORE), Utils.GetMoneyIcon(MONEYTYPE.MONEY_CARDSCORE), 7, money.GetMoney_CardScore() - nOldCardScore);
            // 在世界喇叭里刷出 增加卡牌战斗力信息
            if (mainPlayer != null)
            {
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_AddMoney, MONEYTYPE.MONEY_CARDSCORE, (money.GetMoney_CardScore() - nOldCardScore));
            }
        }
    }

    /// <summary>
    /// 获取当前章节已经点亮的卡牌数量
    /// </summary>
    /// <param name="chapterId"></param>
    public int GetLightenedStarPictureListCountByChapterId(int chapterId)
    {
        // Scans the whole chapter card table on every call and counts entries in the chapter that
        // have a level above 0.
        var stbLists = FB_ChapterCardBaseProvider.Instance.ListData;
        var result = 0;
        for(var i = 0; i < stbLists.Count; i++)
        {
            if(stbLists[i].ChapterID == chapterId && IsLightened(stbLists[i].ID))
            {
                result++;
            }
        }
        return result;
    }

    /// <summary>
    /// 获得本章节下总共的原画数量
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public int GetChapterCardCountByChapterId(int chapterId)
    {
        // Counts the chapter's rows in the same table without looking at player state, so it gives
        // the total that the lit count above is compared against.
        var stbLists = FB_ChapterCardBaseProvider.Instance.ListData;
        var result = 0;
        for (var i = 0; i < stbLists.Count; i++)
        {
            if (stbLists[i].ChapterID == chapterId)
            {
                result++;
            }
        }
        return result;
    }
    /// <summary>
    /// 获取当前章节底下所有原画的具体信息
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public List<ListStarPictureInfo> GetStarPictureListByChapterId(int chapterId)
    {
        // Builds one entry for each star map row in the section. The result is then reordered into
        // three groups: those that can be lit now, then those already lit, then the rest. Each
        // group keeps the table order.
        List<ListStarPictureInfo> result = new List<ListStarPictureInfo>();
        FB_StarmapSection cs = FB_StarmapSectionProvider.Instance.GetDataById(chapterId);
        List<FB_StarmapBase> starmapBaseList = FB_StarmapBaseProvider.Instance.ListData;
        ListStarPictureInfo item = new ListStarPictureInfo();
        for (int i = 0; i < starmapBaseList.Count; i++)
        {
            FB_StarmapBase starmapBase = starmapBaseList[i];
            if (starmapBase.SectionID == chapterId)
            {
                item = new ListStarPictureInfo();
                item.m_chapterId = chapterId;
                item.m_starPictureId = starmapBase.ID;
                item.m_name = starmapBase.Name;
                item.m_starPictureBase = starmapBase;
                result.Add(item);
            }
        }
        //可以点亮的原画排在最前，其次是已点亮的，最后是其余的
        List<ListStarPictureInfo> result2 = new List<ListStarPictureInfo>();
        // Entries are moved out of result, and i is stepped back after each RemoveAt so the
        // element that shifts into slot i is not skipped.
        for (int i = 0; i < result.Count; i++)
        {
            if (result[i].IsCanLighten())
            {
                result2.Add(result[i]);
                result.RemoveAt(i);
                i--;
            }
        }

        // The second pass sees only what the first pass left, so an entry that is both lightable
        // and lit lands in the first group.
        for (int i = 0; i < result.Count; i++)
        {
            if (IsLightened(result[i].m_starPictureId))
            {
                result2.Add(result[i]);
                result.RemoveAt(i);
                i--;
            }
        }

        // ++i and --i cancel out, so i stays at 0. Each pass moves the first remaining entry, and
        // the loop ends when result is empty.
        for (int i = 0; i < result.Count; ++i, --i)
        {
            result2.Add(result[i]);
            result.RemoveAt(i);
        }
        return result2;
    }

    /// <summary>
    /// 获取属性名称
    /// </summary>
    /// <param name="propertyId">属性ID</param>
    /// <returns>属性名称</returns>
    public static string GetPropertyNameById(int propertyId)
    {
     // Property names are client dictionary strings whose key is the property id itself.
     return StrDictionary.GetClientDictionaryString(propertyId);
    }

    /// <summary>
    /// 获取属性ID
    /// </summary>
    /// <param name="sName">属性名称</param>
    /// <returns>属性ID</returns>
    public static int GetPropertyIdByName(string sName)
    {
        // Reverse lookup by trying every dictionary id from 0 to 1000 and returning the first one
        // whose string equals sName. If none matches, it returns -1.
        for (int i = 0000;i <= 1000;i++)
        {
            if (GetPropertyNameById(i) == sName)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// 点亮星图
    /// </summary>
    /// <param name="vMsg">服务器返回的消息</param>
    public void Lighten(GC_StarPicture_Lighten_Ret vMsg)
    {
        // A result of 0 is the only case handled. Any other result leaves all data untouched and
        // fires no events.
        if (vMsg.result == 0)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21014);
            if (vMsg.starPictureId > 0
                && vMsg.starPictureId <= Max_JiBan_Count)
            {
                // State 1 is written for a lit star picture. Redraw later writes 2 into the same
                // slot.
                m_spState[vMsg.starPictureId - 1] = 1;    //保存羁绊数据
            }
            if (null != vMsg.cardsId && null != vMsg.cardsAmount)
            {
                for (int i = 0; i < vMsg.cardsId.Count; i++)
                {
                    // Both lists must be present. The amounts are read at the same index as the
                    // ids.
                    SetCardCount(vMsg.cardsId[i], vMsg.cardsAmount[i]);     //保存卡牌数量
                }
            }

            // 更新UI
            CEventManager.Instance.FireEvent<int, List<int>, byte[]>(EEventType.Event_UpdateSingleLightenState, vMsg.starPictureId, vMsg.cardsId, vMsg.cardsAmount);
            // The star map row is looked up only to decide the battle tip and the chapter progress
            // event. A missing row skips both but still refreshes the red points.
            FB_StarmapBase starmapBase= FB_StarmapBaseProvider.Instance.GetDataById(vMsg.starPictureId);
            if(starmapBase!=null)
            {
                //如果是羁绊，才提示可以去战斗
                if (starmapBase.IsBattle)
                {
                    MessageTipManager.ShowTips((int)StringIdOfDictionary.DI_NameJiBanOpenCanBattle, new object[] { starmapBase.Name });
                    // 是否打开星图面板
                    ShouldOpenPanel = true;
                    // The id and ShouldOpenPanel are stored for a later reader to open the star
                    // picture panel. Nothing in this class clears them except CleanUp resetting
                    // the flag.
                    OpenPanelForStarPictureId = vMsg.starPictureId;
                }
                FB_StarmapSection chapter=FB_StarmapSectionProvider.Instance.GetDataById(starmapBase.SectionID);
                // Recounts the chapter's lit cards after the update, and the event sends it
                // together with the chapter's MaxStarmap total.
                int current = GetLightenedStarPictureListCountByChapterId(starmapBase.SectionID);
                if(chapter!=null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateChapterStarPictureLightenedCount, starmapBase.SectionID, current,chapter.MaxStarmap);
                }
            }
                // The button red-point event passes the combined result of CheckCardBtnHint as its
                // argument.
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn, GameManager.gameManager.PlayerDataPool.CardGameData.CheckCardBtnHint());
            GameManager.gameManager.UpAndRedPointManager.CheckCard();
        }
    }

    /// <summary>
    /// 重绘星图
    /// </summary>
    /// <param name="vMsg">服务器返回的消息</param>
    public void Redraw(GC_StarPicture_Redraw_Ret vMsg)
    {
        // As with Lighten, only a result of 0 changes anything.
        if (vMsg.result == 0)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21015);
            if (vMsg.starPictureId > 0 && vMsg.starPictureId <= Max_JiBan_Count)
            {
                // State 2 overwrites the lit state 1 set by Lighten for the same slot.
                m_spState[vMsg.starPictureId - 1] = 2;//保存数据
            }

            for (int i = 0; i < vMsg.cardsId.Count; i++)
            {
                SetCardCount(vMsg.cardsId[i], vMsg.cardsAmount[i]);
            }

            // Power and gear ids are stored before the events below fire, so their handlers read
            // the redrawn values.
            UpdateStarPicture(vMsg);

            // 更新UI
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarPictureExtraProperty, vMsg);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarPictureItemRedraw, vMsg);//更新星图格子 
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarPictureDlgRedraw, vMsg);//更新星图星图重绘界面
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn, GameManager.gameManager.PlayerDataPool.CardGameData.CheckCardBtnHint());
            GameManager.gameManager.UpAndRedPointManager.CheckCard();
        }
    }

    /// <summary>
    /// 更新原画力与额外属性
    /// </summary>
    /// <param name="vMsg"></param>
    void UpdateStarPicture(GC_StarPicture_Redraw_Ret vMsg)
    {
        // The row decides whether a second gear id is stored, so it has to exist for any id in
        // range.
        FB_StarmapBase starmapBase = FB_StarmapBaseProvider.Instance.GetDataById(vMsg.starPictureId);

        if (vMsg.starPictureId > 0 && vMsg.starPictureId <= Max_JiBan_Count)
        {
            int idx = vMsg.starPictureId - 1;

            // Power is stored as a byte, so only values from 0 to 255 are kept intact.
            m_spStarPower[idx] = (byte)vMsg.starPower;
            m_spExtraPropGearId1[idx] = vMsg.extraPropertyGearIdArr[0];
            // The second gear id is written only for double-attribute pictures. Otherwise the old
            // value stays in m_spExtraPropGearId2.
            if (starmapBase.IsDoubleAttr)
            {
                m_spExtraPropGearId2[idx] = vMsg.extraPropertyGearIdArr[1];
            }
        }
    }

    /// <summary>
    /// 挑战BOSS
    /// </summary>
    /// <param name="vMsg">服务器返回的消息</param>
    public void Challenge(GC_StarPicture_Challenge_Ret vMsg)
    {
        vMsg.challengeCount =  vMsg.challengeCount;

        // The card lists are applied the same way as in Lighten and Redraw. The message itself is
        // passed along to the challenge info event.
        for (int i = 0; i < vMsg.cardsId.Count; i++)
        {
            SetCardCount(vMsg.cardsId[i], vMsg.cardsAmount[i]);
        }

        CEventManager.Instance.FireEvent < List<int>, byte[]> (EEventType.Event_UpdateCardInfoInStarPicturePanel, vMsg.cardsId, vMsg.cardsAmount);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarPictureChallengeInfo, vMsg);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnCardBtn);
        GameManager.gameManager.UpAndRedPointManager.CheckCard();
    }

    /// <summary>
    /// 卡牌是否已经点亮(激活)
    /// </summary>
    /// <param name="cardId">卡牌ID</param>
    public bool IsLightened(int cardId)
    {
        // The range check uses the modulo-reduced id, and lit means the card's level is above 0.
        if (cardId > 0 && cardId % CardItemMod <= Max_Card_Count)
        {
            if (GetCardLevel(cardId) > 0)
            {
                return true;
            }
        } 
        return false;
    }

    /// <summary>
    /// 是否可以激活
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    public bool IsCanActive(int cardId)//
    {
        // Both counts start at 0 and are compared at the end, so the result depends on which
        // branch set the requirement.
        int cardCount = 0;      // 卡牌当前数量
        int nNeedCount = 0;     // 激活需求数量
        bool isLastLevel = false;
        if (cardId > 0 && cardId % CardItemMod <= Max_Card_Count)        // 由于cardId是卡牌物品ID而不是卡牌ID
        {
            cardCount = GetCardCount(cardId);
            int cardLevel = GetCardLevel(cardId);

            if (cardLevel > 0)      // 当前卡牌等级>0说明卡牌已激活
            {
                // Level table keys combine the plain card id and the level. For example, card 5 at
                // level 2 gives 5 * 100 + 2 - 1 = 501, and the next level's row is 502.
                int nCardLevelId = (cardId % CardItemMod) * CardItemFator + cardLevel - 1;     //计算卡牌等级ID的公示为:  卡牌数 * 100  + 卡牌等级 - 1(减1是为了对号入座)
                FB_ChapterCardLevelUp stbCardLevelUp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(nCardLevelId);        //建表时就建成了卡牌.升级需求的数据表,根据这两个需求判定是否需要升级
                if (stbCardLevelUp == null)
                    return false;
                FB_ChapterCardLevelUp stbNextCardLevelUp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(nCardLevelId + 1);

                // The card is at its top level when key + 1 is missing or belongs to another card.
                // A top-level card can never be activated again, so the method returns false.
                if (stbNextCardLevelUp == null)//表达"没有下一等级"的表达式
                {
                    isLastLevel = true;
                }
                else if (stbNextCardLevelUp.CardID != stbCardLevelUp.CardID)//如果下一等级跟现在的等级的物品ID不是同一个(那么现在的等级就是最等级)
                {
                    isLastLevel = true;
                }

                if (!isLastLevel)//如果不是最高等级
                {
                    nNeedCount = stbCardLevelUp.LevelUpNeedCount;//那么才可以判定需求等级比
                }
                else//如果是最高等级
                {
                    return false;//没有升级标签了,那么就永远不会升级
                }
            }
            else
            {
                FB_ChapterCardBase stbCardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
                if (stbCardBase == null)
                    return false;
                // For a card that is not yet active, the requirement is the table's activation
                // count.
                nNeedCount = stbCardBase.ActiveNeedCount;//否则就是魂石需求数量(这个就是原画卡张数的计算方法)
            }
        }

        return cardCount >= nNeedCount;
    }

    /// <summary>
    /// 卡牌是否可激活
    /// 卡牌已存在并且等级为0时可激活
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    public bool CanActive(int cardId)
    {
        int cardCount = 0;      // 卡牌当前数量
        int nNeedCount = 0;     // 激活需求数量
        // Unlike IsCanActive, any card that already has a level is rejected at once, so this
        // method only answers for the first activation.
        if (GetCardLevel(cardId)>0)
        {
            return false;
        }
        if (cardId > 0 && cardId % CardItemMod <= Max_Card_Count)        // 由于cardId是卡牌物品ID而不是卡牌ID
        {
            cardCount = GetCardCount(cardId);
            FB_ChapterCardBase stbCardBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
            if (stbCardBase == null)
                return false;
            nNeedCount = stbCardBase.ActiveNeedCount;//否则就是魂石需求数量(这个就是原画卡张数的计算方法)
        }

        return cardCount >= nNeedCount;
    }

    /// <summary>
    /// 星图是否已经重绘过
    /// </summary>
    /// <param name="starPictureId">星图ID</param>
    public bool IsRedrawed(int starPictureId)
    {
        // True only for the state value that the enum names Redrawed. This method does not look at
        // m_spExtraPropGearId1 or the other redraw data.
        return GetStarPictureState(starPictureId) == eStarPictureState.Redrawed;
    }

    /// <summary>
    /// 获取指定星图状态
    /// </summary>
    /// <param name="starPictureId">星图ID</param>
    /// <returns>该星图状态</returns>
    public eStarPictureState GetStarPictureState(int starPictureId)
    {
        // Negative ids and ids above 128 map to UnLighted instead of reading the array.
        if (starPictureId < 0 || starPictureId > Max_JiBan_Count)
        {
            return eStarPictureState.UnLighted;
        }
        return (eStarPictureState)m_spState[starPictureId - 1];
    }

    /// <summary>
    /// 获取指定羁绊等级
    /// </summary>
    /// <param name="jiBanId">羁绊ID</param>
    /// <returns>该羁绊等级</returns>
    public int GetJiBanLevel(int jiBanId)
    {
        if (jiBanId <= 0 || jiBanId > Max_JiBan_Count)
        {
            return 0;
        }
        // Reads the same slot that Lighten and Redraw set to 1 and 2, returning it as a level.
        return m_spState[jiBanId - 1];
    }

    /// <summary>
    /// 返回羁绊的初始品质
    /// </summary>
    /// <param name="jiBanId"></param>
    /// <returns></returns>
    public int GetJiBanQuality(int jiBanId)
    {
        if (jiBanId <= 0 || jiBanId > Max_JiBan_Count)
        {
            return 0;
        }

        // The id is checked against 1..128 before the table lookup, and both a bad id and a
        // missing row return 0.
        FB_JiBanBase vJiBanbase = FB_JiBanBaseProvider.Instance.GetDataById(jiBanId);
        if (vJiBanbase == null)
        {
            return 0;
        }

        int navLevel = GetJiBanLevel(jiBanId);
     
        // The value comes only from the table's InitQuality. The stored level does not change it.
        return  vJiBanbase.InitQuality; ;
    }

     //设置羁绊等级
    public void SetJiBanLevel(int jiBanId,int level)
    {
        // The level is cast to byte, so values above 255 wrap before they are stored.
        if (jiBanId <= 0 || jiBanId > Max_JiBan_Count)
        {
            return;
        }

        m_spState[jiBanId - 1] = (byte)level;
    }

    /// <summary>
    /// 获取原画力
    /// </summary>
    /// <param name="starPictureId">原画ID</param>
    /// <returns>原画力</returns>
    public int GetStarPower(int starPictureId)
    {
        // -1 marks an invalid id, so it can be told apart from a stored power of 0.
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }
        return m_spStarPower[starPictureId - 1];
    }

    /// <summary>
    /// 获取指定星图挑战次数
    /// </summary>
    /// <param name="starPictureId">星图ID</param>
    /// <returns>星图挑战次数</returns>
    public int GetChallengeCount(int starPictureId)
    {
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }
        return m_spChallengeCount[starPictureId - 1];
    }

    /// <summary>
    /// 获取额外属性Id1
    /// </summary>
    /// <param name="starPictureId">原画ID</param>
    /// <returns>额外属性Id1</returns>
    private int GetExtraPropGearId1(int starPictureId)
    {
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }
        return m_spExtraPropGearId1[starPictureId - 1];
    }

    /// <summary>
    /// 获取额外属性Id2
    /// </summary>
    /// <param name="starPictureId">原画ID</param>
    /// <returns>额外属性Id2</returns>
    private int GetExtraPropGearId2(int starPictureId)
    {
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }
        return m_spExtraPropGearId2[starPictureId - 1];
    }

    /// <summary>
    /// 获取额外属性Id
    /// </summary>
    /// <param name="starPictureId"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetExtraPropGearId(int starPictureId,int index)
    {
        // Index 0 selects the first gear id, and any other index selects the second.
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }
        if (index == 0)
            return m_spExtraPropGearId1[starPictureId-1];
        else
            return m_spExtraPropGearId2[starPictureId - 1];
    }

    /// <summary>
    /// 获取额外属性值
    /// </summary>
    /// <param name="starPictureId"></param>
    /// <param name="properIdx"></param>
    /// <returns></returns>
    public int GetExtraProperty(int starPictureId, int properIdx)
    {
        if (starPictureId <= 0 || starPictureId > Max_JiBan_Count)
        {
            return -1;
        }

        FB_StarmapBase star = FB_StarmapBaseProvider.Instance.GetDataById(starPictureId);
        FB_StarmapRandom sr = null;

        int idx = starPictureId - 1;
        int nMinValue, nPowerClass;
        bool bIsPowerClass = false;
        // Power above the table's PowerMax switches to the power-class minimum and random table.
        // Otherwise the normal minimum and table are used. The chosen table serves both
        // attributes.
        if (m_spStarPower[idx] > star.PowerMax)
        {
            bIsPowerClass = true;
            nMinValue = star.Attribute1PowerValue;
            nPowerClass = star.PowerRandomID;
        }
        else
        {
            nMinValue = star.Attribute1MinValue;
            nPowerClass = star.NormalRandomID;
        }
   
        // Both classes share Attribute1MaxValue, so only the lower bound moves with power.
        int nMaxValue = star.Attribute1MaxValue;
        sr = FB_StarmapRandomProvider.Instance.GetDataById(nPowerClass);

        int nResultProperty = 0;
        if (properIdx == 0)
        {
                nResultProperty = GetRandomGroupProperty(nMinValue, nMaxValue, sr, GetExtraPropGearId1(starPictureId));
        }
        else
        {
            // A non-zero index on a single-attribute picture leaves nResultProperty at 0.
            if (star.IsDoubleAttr)
            {
                if (bIsPowerClass)
                {
                    nMinValue = star.Attribute2PowerValue;
                }
                else
                {
                    nMinValue = star.Attribute2MinValue;
                }
                nMaxValue = star.Attribute2MaxValue;
                nResultProperty = GetRandomGroupProperty(nMinValue, nMaxValue, sr, GetExtraPropGearId2(starPictureId));
            }
        }
        return nResultProperty;
    }

    /// <summary>
    /// 得到属性值(按分组档位)
    /// </summary>
    /// <returns></returns>
    private int GetRandomGroupProperty(int min, int max, FB_StarmapRandom sr,int groupId)
    {
        // One upper bound is calculated for each group in the random table. The stored gear id
        // then picks which bound is returned.
        int[] m_Groups = new int[sr.GroupsNum];

        // For example, min 10, max 30 and 4 groups gives a span of 5, so the bounds are 15, 20, 25
        // and 30.
        float nOneGroupProperty = CalcOneGroupProperty(min, max, sr.GroupsNum);

        for (int j = 0; j < sr.GroupsNum; j++)
        {
            // Each bound is min plus (j + 1) spans, rounded down and capped at max. The last group
            // therefore never goes above max.
            int rMax = Mathf.FloorToInt(min +(j + 1)*nOneGroupProperty);
            if (rMax > max)
            {
                rMax = max;
            }
            m_Groups[j] = rMax;
            if (m_Groups[j] > max)
            {
                m_Groups[j] = max;
            }
        }

        // A gear id past the last group returns 0 instead of a bound.
        if (groupId >= m_Groups.Length)
            return 0;
        return m_Groups[groupId];
    }

    //把数组转换为字符串
    private string ArrayToString(int[] arr)
    {
        // Output keeps a trailing comma, so { 1, 2 } gives "[1,2,]" and an empty array gives "[]".
        StringBuilder str = new StringBuilder();
        str.Append("[");
        for (int i = 0; i < arr.Length; i++)
        {
            str.Append(arr[i]).Append(",");
        }
        str.Append("]");
        return str.ToString();
    }

    /// <summary>
    /// 计算每组属性的跨度
    /// </summary>
    private float CalcOneGroupProperty(int min, int max, int groupNum)
    {
        // Both operands are int, so the division drops the remainder before the value becomes a
        // float. For example, (30 - 10 + 1) / 4 gives 5, not 5.25.
        float nResult = (max - min + 1) / groupNum;
        return nResult;
    }

    /// <summary>
    /// 星图需求卡牌是否已有
    /// </summary>
    /// <param name="sb"></param>
    /// <returns></returns>
    public bool IsCardEnoughForStarPicture(FB_StarmapBase sb)
    {
        if (null == sb)
            return false;
        int nReqCount = 0;
        int reqNumExisted = 0;
        // Every required id is counted, and the method returns true only when each one is held at
        // least once. A RequireNum of 0 returns true.
        for (int i = 0; i < sb.RequireNum; i++)
        {
            int cardId = sb.GetRequireIDList(i);
            nReqCount++;        //数
            if (GetCardCount(cardId) > 0)
            {
                reqNumExisted++;       //已经有的数
            }
        }
        return reqNumExisted >= nReqCount;
    }

    /// <summary>
    /// 卡牌是否是点亮当前星图需要的(即卡牌不存在,且其余需求卡牌都已存在)
    /// </summary>
    /// <returns>If true 点亮当前星图需要卡牌</returns>
    public bool IsCardNowNeedForLightenStarPicture(FB_StarmapBase vStarmapBase, int nCardId)
    {

        // A card already held is never the missing one.
        if (GetCardCount(nCardId) > 0)
        {
            return false;
        }

        for (int i = 0; i < vStarmapBase.RequireNum; i++)
        {
            // Entries of -1 are empty requirement slots and are skipped. Any other required card,
            // apart from nCardId, that is not held means nCardId alone cannot complete the
            // picture.
            if (vStarmapBase.GetRequireIDList(i) != -1       
                && vStarmapBase.GetRequireIDList(i) != nCardId
                && GetCardCount(vStarmapBase.GetRequireIDList(i)) <= 0)//其他需求卡牌还有没拥有的
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 指定章节中是否有可点亮的原画
    /// </summary>
    /// <param name="ss"></param>
    /// <returns></returns>
    public bool IsChapterHasCanLightenStarPictures( FB_StarmapSection ss)
    {
        if(ss==null)
            return false;
        List<FB_ChapterCardBase> stbCardBaseList =FB_ChapterCardBaseProvider.Instance.ListData;
        int level = GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr.Level;
        for(int i=0;i<stbCardBaseList.Count;i++)
        {
            // The player-level check does not change inside the loop, but a player below the
            // unlock level gets false without any table lookups. Cards are matched to the section
            // through ChapterID.
            if(level>=ss.UnlockLevel&&stbCardBaseList[i].ChapterID==ss.ID&&IsCanActive(stbCardBaseList[i].ID))
                return true;
        }
    
        return false;
    }

    public bool IsJiBanCanLevelUp()
    {
        var starmapsectionLists = FB_JiBanBaseProvider.Instance.ListData;
	for (int i = 0; i < starmapsectionLists.Count;i++)
        {
            // Level table keys are the JiBan id times 100 plus the level, minus one once the level
            // is above 0. For example, id 3 at level 0 gives key 300, and at level 2 gives key
            // 301. The next level is always key + 1.
            int level = GetJiBanLevel(starmapsectionLists[i].ID);//先得到当前羁绊的等级
            int key = starmapsectionLists[i].ID * CardItemFator + level;//得到对应的羁绊等级表ID
            if (level>0)
            {
                key -= 1;
            }
            FB_JiBanAttrLevelUp up=FB_JiBanAttrLevelUpProvider.Instance.GetDataById(key);//当前等级的数据，无则返回null
            if (up != null)
            {
                FB_JiBanAttrLevelUp nextup = FB_JiBanAttrLevelUpProvider.Instance.GetDataById(key + 1);//获取下一等级的数据
                if (nextup != null && nextup.JiBanID == up.JiBanID)//下一等级存在且属于同一个羁绊
                {
                    int nquanlity = nextup.Quality;//得到下一等级需要的品质
                    // At level 0 the requirement is activation, so any card level of 1 or more
                    // meets the quality check.
                    if (level == 0)//当等级等于0时，得到的是羁绊的激活条件
                    {   
                        nquanlity = 0;
                    }                                             
                    for(int j=0;j<starmapsectionLists[i].CardIDListLength;j++)
                    {
                        if (starmapsectionLists[i].GetCardIDList(j) > 0)
                        {
                            // A card meets the check when its level minus one reaches the required
                            // quality. Failing one card abandons this JiBan and moves on to the
                            // next.
                            if (GetCardLevel(starmapsectionLists[i].GetCardIDList(j))-1<nquanlity)//有卡牌不满足条件，此羁绊不能升级
                            {
                                break;
                            }            
                        }
                        else
                        {
                             // A card id of 0 or below in the list ends the search with true. This
                             // holds even when earlier cards in the same JiBan were only partly
                             // checked.
                             return true;
                        }
                       if (j==starmapsectionLists[i].CardIDListLength - 1)//所有卡牌都满足条件
                        {
                            return true;
                        }
                    }
                }

            }
        }
	return false;
    }


    //检查卡牌等级红点提示
    public bool CheckCardLevelRed()
    {
        // Returns true on the first section that is unlocked for the player's level and has a card
        // that can be activated or levelled up.
        List<FB_StarmapSection> sll = FB_StarmapSectionProvider.Instance.ListData;

        if (sll == null)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr == null)
        {
            return false;
        }
        //如果等级>=章节解锁等级
        for (int i = 0; i < sll.Count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.m_MainPlayerBaseAttr.Level >= sll[i].UnlockLevel
                && IsChapterHasCanLightenStarPictures(sll[i]))    
            {
                return true;
            }
        }

        return false;
    }

    //检查原画是否有红点提示
    public bool CheckCardBtnHint()
    {
        // Activation and level-up are checked before JiBan upgrades, and the second check runs
        // only when the first is false.
        return CheckCardLevelRed() || IsJiBanCanLevelUp();
    }

   /// <summary>
   /// 设置已经领取过的数据
   /// </summary>
   /// <param name="dataList"></param>
    public void SetAlreadyGetRewardData(List<int> dataList)
    {
        // Replaces the contents instead of the list object, so references taken earlier stay valid
        // and see the new data.
        m_AlreadyGetRewardList.Clear();
        m_AlreadyGetRewardList.AddRange(dataList);
    }
    
    /// <summary>
    /// 领取翻牌物品ID列表
    /// </summary>
    /// <param name="dataList"></param>
    public void SetCardFlopRewardIdList(List<int> dataList)
    {
        m_CardFlopRewardIdList.Clear();
        m_CardFlopRewardIdList.AddRange(dataList);
    }

    /// <summary>
    /// 领取翻牌得到物品数量列表
    /// </summary>
    /// <param name="dataList"></param>
    public void SetCardFlopRewardCountList(List<int> dataList)
    {
        m_CardFlopRewardCountList.Clear();
        m_CardFlopRewardCountList.AddRange(dataList);
    }

}
