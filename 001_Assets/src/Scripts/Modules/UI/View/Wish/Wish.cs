/*
 * Drives a wish panel with two paid wishes, one for experience and one for silver, plus timed free
 * silver wishes. Awake caches the bonus settings from the wish config rows and binds the widgets.
 * OnEnable subscribes UpdateWish to the wish-info event and sends a status request. UpdateWish
 * rebuilds the buttons, remaining counts, costs and reward previews from player data, mission
 * counters and VIP limit rows. Update runs WishCountDown, which ticks the free-wish timer and
 * calls UpdateWish when the timer lapses. The click handlers repeat the count and cost checks
 * before they send a wish request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using Telnefen.Code.Logic;
using Shark;

/// <summary>
/// Every widget field is bound once by InitInspector, so the other methods assume those fields are
/// set and never check them for null.
/// </summary>
public class Wish : ComponentBase
{
    private UILabel m_WishMoneyLabel;       //第一次许愿银两VIP限制次数
    private UILabel m_WishExpLabel;         //第一次许愿经验VIP限制次数
    private UILabel m_ExpWishCostLabel;     //第N次许愿经验消耗
    private UILabel m_MoneyWishCostLabel;   //第N次许愿银两消耗
    private UILabel m_ExpWishCountLabel;    //经验剩余可许愿次数
    private UILabel m_MoneyWishCountLabel;  //银两剩余可许愿次数
    private UILabel m_MoneyWishFreeLabel;   //免费剩余许愿时间
    private UILabel m_NextVipTipsExp;   //下个VIP提供许愿次数
    private UILabel m_NextVipTipsMoney; //下个VIP提供许愿次数
    private UILabel m_WishLabel;        //许愿次数
    private UILabel m_FreeCountLabel;   //免费次数
    private UILabel m_RealGoldNumLabel;     //银两收获量
    private UILabel m_RealExpNumLabel;      //经验收获量
    private UILabel m_GoldIncomeLab;        //银两加成
    private UILabel m_ExpIncomeLab;         //经验加成
    private UILabel m_ExpFreeLab; //免费许愿文本

    private GameObject m_LeftCostPanel;
    private GameObject m_ExpNoBtn;
    private GameObject m_ExpHaveBtn;
    private GameObject m_MoneyNoBtn;
    private GameObject m_MoneyHaveBtn;
    private GameObject m_MoneyCostPanel;
    private GameObject m_RightEffect;
    private GameObject m_LeftEffect;
    private GameObject m_FreeEff;
    private GameObject m_GoldRemainCountGo;
    private GameObject m_ExpRemainCountGo;
    private GameObject m_ExpFreeTips; //白银许愿免费标记
    private GameObject m_ExpMoneyObj; //消费金额obj

    private const int ExpMdId = 984; //经验许愿购买任务次数MdID
    private const int MoneyMdId = 983; //元宝许愿购买任务次数MdID

    /// <summary>
    /// The next three fields and the two addition factors are copied from the wish config rows in
    /// Awake, so UpdateWish caps and scales the accumulated wish bonus without reading the config
    /// again.
    /// </summary>
    private int m_GoldAddMaxCount = 0;
    private int m_ExpAddMaxCount = 0;
    private int m_GoldFreeMaxCount = 0;
    private float m_GoldAddition = 0;
    private float m_ExpAddition = 0;

    /// <summary>
    /// The -1 starting value cannot equal a real count, so the first WishCountDown call that sees
    /// free wishes always writes the free-count labels.
    /// </summary>
    private int nFreeCount = -1;//免费剩余许愿次数

    /// <summary>
    /// Becomes true once the free-wish hint effect has been created, so the effect is created only
    /// once while the panel exists.
    /// </summary>
    private bool NoFree;
    private string m_Wan;

    /// <summary>
    /// Set by InitRightExpBtn on every UpdateWish; OnClickWishExp sends an experience wish whenever
    /// this is true, skipping its cost and remaining-count checks.
    /// </summary>
    private bool CanFreeExp = false; //白银许愿是否可以免费

    /// <summary>
    /// nTime1 and nTime2 keep the last seconds value shown for the two countdown branches, so the
    /// label text is rebuilt only when the displayed second changes; the -1 start forces the first
    /// write.
    /// </summary>
    private int nTime1 = -1;//免费时间秒
    private int nTime2 = -1;//付费时间秒

    public override void Awake()
    {
        // m_Wan holds a dictionary string loaded here.
        m_Wan = StrDictionary.GetClientDictionaryString(1663033);
        // The widgets must be bound before OnEnable, because an incoming wish-info event runs
        // UpdateWish, which writes to them straight away.
        InitInspector();
        // Row 1 is the experience wish and row 2 the silver wish; the same ids are used in
        // UpdateWish and in the click handlers.
        FB_WishBase ExpWishData = FB_WishBaseProvider.Instance.GetDataById(1);
        FB_WishBase MoneyWishData = FB_WishBaseProvider.Instance.GetDataById(2);
        m_ExpAddMaxCount = ExpWishData.AdditionCount;
        m_ExpAddition = ExpWishData.Addition;
        m_GoldAddMaxCount = MoneyWishData.AdditionCount;
        m_GoldFreeMaxCount = MoneyWishData.GratisCount;
        m_GoldAddition = MoneyWishData.Addition;
        // Awake calls OnEnable itself so the event subscription and the status request happen only
        // after the widgets and cached settings are ready.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateWishInfo, UpdateWish);
        // RetType 0 sets this status request apart from the type 1 (experience) and type 2
        // (silver) wish requests sent by the click handlers.
        CG_Wish_Ask sendMsg = new CG_Wish_Ask();
        sendMsg.RetType = 0;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateWishInfo, UpdateWish);
        // The free-hint effect and the wish burst effects are all created under this group name,
        // so this one call clears them all.
        EffectManager.Instance.RemoveByGroupName("BG_UI_qifu");
    }

    private void InitInspector()
    {
        // Each list is read by position, so the order of these assignments must match the order of
        // the entries in the attribute list; moving an entry shifts every later field.
        AttributeList attrList = this.GetAttrList();

        List<GameObject> listGo = attrList.m_lstGameObj;
        int nIndex = 0;
        m_LeftCostPanel      = listGo[nIndex++];
        m_GoldRemainCountGo = listGo[nIndex++];
        m_ExpNoBtn = listGo[nIndex++];
        m_MoneyNoBtn = listGo[nIndex++];
        m_ExpRemainCountGo = listGo[nIndex++];
        m_MoneyCostPanel = listGo[nIndex++];
        m_RightEffect = listGo[nIndex++];
        m_LeftEffect = listGo[nIndex++];
        m_FreeEff = listGo[nIndex++];        
        m_ExpHaveBtn = listGo[nIndex++];
        m_MoneyHaveBtn = listGo[nIndex++];
        m_ExpFreeTips = listGo[nIndex++];
        m_ExpMoneyObj = listGo[nIndex++];
        List<UILabel> listLabel = attrList.m_lstLabel;
        nIndex = 0;
        m_WishMoneyLabel     = listLabel[nIndex++];
        m_WishExpLabel       = listLabel[nIndex++];
        m_ExpWishCostLabel   = listLabel[nIndex++];
        m_MoneyWishCostLabel = listLabel[nIndex++];
        m_ExpWishCountLabel  = listLabel[nIndex++];
        m_MoneyWishCountLabel = listLabel[nIndex++];
        m_MoneyWishFreeLabel = listLabel[nIndex++];
        m_NextVipTipsExp = listLabel[nIndex++];
        m_NextVipTipsMoney = listLabel[nIndex++];
        m_WishLabel = listLabel[nIndex++];
        m_FreeCountLabel = listLabel[nIndex++];
        m_RealGoldNumLabel = listLabel[nIndex++];
        m_RealExpNumLabel = listLabel[nIndex++];
        m_GoldIncomeLab = listLabel[nIndex++];
        m_ExpIncomeLab = listLabel[nIndex++];
        m_ExpFreeLab = listLabel[nIndex++];
        List<UISprite> listSprite = attrList.m_lstSprite;
        List<UIButton> listButton = attrList.m_lstUIButton;
        nIndex = 0;
        // Buttons bind by position: 0 closes the panel, 1 makes an experience wish, 2 makes a
        // silver wish.
        listButton[nIndex++].onClick.Add(new EventDelegate(OnClickCloseBtn));
        listButton[nIndex++].onClick.Add(new EventDelegate(OnClickWishExp));
        listButton[nIndex++].onClick.Add(new EventDelegate(OnClickWishMoney));
    }

    public override void Update()
    {
        WishCountDown();
    }

    /// <summary>
    /// Works on the free silver wishes held in PlayerData: it refreshes the labels, and when the
    /// shown countdown reaches zero it adds one free wish locally and restarts the timer.
    /// </summary>
    public void WishCountDown()//免费许愿计时
    {
        PlayerData Playerdata = GameManager.gameManager.PlayerDataPool;
        int nFreeCountpool = Playerdata.WishGoldFreeCount;
        long NextFreeWishTickpool = Playerdata.NextFreeWishTick;
        DateTime NextFreeDateTime = new DateTime(NextFreeWishTickpool);
        // CurServerTime is multiplied by TicksPerMillisecond, so it is in milliseconds, and this
        // puts it on the same tick scale as the stored NextFreeWishTick, e.g. 1,000 ms becomes
        // 10,000,000 ticks.
        DateTime Now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The hint is hidden at the start of every pass and shown again only in the branch where a
        // free wish was just added.
        UIChecker.SetActive(m_FreeEff, false);
        if (nFreeCountpool > 0)
        {
            // Comparing against the cached nFreeCount keeps the label text from being rebuilt on
            // every call while the count stays the same.
            if (nFreeCount != nFreeCountpool)
            {
                if (!this.m_FreeCountLabel.gameObject.activeSelf) this.m_FreeCountLabel.gameObject.SetActive(true);
                nFreeCount = nFreeCountpool;
                m_FreeCountLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(93117, nFreeCountpool);
                m_WishLabel.text = StrDictionary.GetClientDictionaryString(93126, nFreeCountpool);
            }
            if (!NoFree)
            {
                NoFree = true;
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_big", m_FreeEff, 0, "BG_UI_qifu", -1);
             
            }

            // The timer runs only while fewer than three free wishes are stored; at three or more
            // the countdown label is hidden and no more wishes are added.
            if (nFreeCountpool < 3)
            {
                if (Now < NextFreeDateTime)
                {
                    TimeSpan timeSpan = NextFreeDateTime - Now;
                    // Only the hours, minutes and seconds parts are checked, so whole days in the
                    // span are ignored and fractions of a second are dropped, e.g. 0.4 s left
                    // shows as 0:0:0 and ends the countdown.
                    if ((timeSpan.Hours <= 0) && (timeSpan.Minutes <= 0) && (timeSpan.Seconds <= 0))
                    {
                        m_FreeEff.SetActive(true);
                        Playerdata.WishGoldFreeCount = Playerdata.WishGoldFreeCount + 1;
                        long ticks = 8 * TimeSpan.TicksPerHour;
                        TimeSpan span = new TimeSpan(ticks);
                        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                        // Moving the next tick eight hours past the current server time means any
                        // nested WishCountDown run inside UpdateWish sees a long span and does not
                        // add a second wish.
                        Playerdata.NextFreeWishTick = (time + span).Ticks;
                        UpdateWish();
                    }
                    else
                    {
                        // Example: 1 h 2 min 3.6 s left gives Hours 1, Minutes 2, Seconds 3, and
                        // the label is rebuilt only once Seconds changes to 2.
                        if (nTime1 != timeSpan.Seconds)
                        {
                            nTime1 = timeSpan.Seconds;
                            if (!this.m_MoneyWishFreeLabel.gameObject.activeSelf) this.m_MoneyWishFreeLabel.gameObject.SetActive(true);
                            m_MoneyWishFreeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(93116, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                        }
                    }
                }
            }
            else
            {
                if (this.m_MoneyWishFreeLabel.gameObject.activeSelf) this.m_MoneyWishFreeLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            // With no free wishes stored, the same zero check restarts the timer; otherwise the
            // countdown is shown together with the text for the no-free-wish state in m_WishLabel.
            if (Now < NextFreeDateTime)
            {
                TimeSpan timeSpan = NextFreeDateTime - Now;
                if ((timeSpan.Hours <= 0) && (timeSpan.Minutes <= 0) && (timeSpan.Seconds <= 0))
                {
                    m_FreeEff.SetActive(true);
                    Playerdata.WishGoldFreeCount = Playerdata.WishGoldFreeCount + 1;
                    long ticks = 8 * TimeSpan.TicksPerHour;
                    TimeSpan span = new TimeSpan(ticks);
                    DateTime time = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
                    Playerdata.NextFreeWishTick = (time + span).Ticks;
                    UpdateWish();
                }
                else
                {
                    if (nTime2 != timeSpan.Seconds)
                    {
                        nTime2 = timeSpan.Seconds;
                        if (!this.m_MoneyWishFreeLabel.gameObject.activeSelf) this.m_MoneyWishFreeLabel.gameObject.SetActive(true);
                        if (this.m_FreeEff.gameObject.activeSelf) this.m_FreeEff.SetActive(false);
                        m_WishLabel.text = StrDictionary.GetClientDictionaryString(2003019);
                        m_MoneyWishFreeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(93116, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                    }
                }
            }

            // The free-count label is hidden here but nFreeCount keeps its old value, so a later
            // nonzero count that equals it will not show the label again.
            if (this.m_FreeCountLabel.gameObject.activeSelf) this.m_FreeCountLabel.gameObject.SetActive(false);
        }
    }

    //是否有免费许愿机会
    public bool IshasFreeTime()
    {
        // The countdown runs first so that a timer that has just lapsed adds its free wish before
        // the count is read.
        WishCountDown();
        if (GameManager.gameManager.PlayerDataPool.WishGoldFreeCount > 0)
        {
            return true;
        }
        return false;
    }

    //wishType=2代表银两，=1代表经验
    public void UpdateWish(int wishType = 0)
    {
        // Type 1 plays the right (experience) burst and type 2 the left (silver) burst; the
        // default 0, used by internal refreshes, plays nothing.
        switch (wishType)
        {
            case 1:
                SetRightEffect();
                break;
            case 2:
                SetLeftEffect();
                break;
        }
        //发送通知刷新主界面左侧许愿红点
        CEventManager.Instance.FireEvent(EEventType.Event_ActivityAllPeopleUpdate);
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级

        int nRoleLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        FB_ActivityBonus activityBonus = FB_ActivityBonusProvider.Instance.GetDataById(nRoleLevel);
        FB_VIPLimit exp = FB_VIPLimitProvider.Instance.GetDataById(3); //许愿经验VIP限制表数据
        FB_VIPLimit money = FB_VIPLimitProvider.Instance.GetDataById(4); //许愿银两VIP限制表数据

        FB_WishBase ExpWishData = FB_WishBaseProvider.Instance.GetDataById(1);
        FB_WishBase MoneyWishData = FB_WishBaseProvider.Instance.GetDataById(2);

        // The refresh event has already fired by this point, but nothing on the panel changes when
        // a config row is missing.
        if (exp == null || ExpWishData == null || MoneyWishData == null || money == null || activityBonus == null)
        {
            return;
        }
        // Each mission counter packs a day stamp and a count as stamp * 1000 + count, e.g.
        // 20123007 splits into stamp 20123 and count 7, so one day's count must stay below 1000.
        int ExpTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishExpBuyCount); //当天经验许愿次数
        int MoneyTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBuyCount); //当天银两许愿次数
        int date1 = ExpTime / 1000;
        int date2 = MoneyTime / 1000;

        // When CheckRefreshTime gives back the same stamp, the stored count counts as today's; any
        // other result means it is stale and the used count resets to zero.
        int RefreshTypedateTime1 = TimeCheckHelp.CheckRefreshTime(date1, ERefreshType.Day);//是否是今天
        int ExpUseCount;
        int MoneyUseCount;
        if(RefreshTypedateTime1 == date1)
        {
            ExpUseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishExpBuyCount) % 1000;  //经验已用次数
        }
        else
        {
            ExpUseCount = 0;
        }
        int RefreshTypedateTime2 = TimeCheckHelp.CheckRefreshTime(date2, ERefreshType.Day);
        if (RefreshTypedateTime2 == date2)
        {
            MoneyUseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBuyCount) % 1000;  //银两已用次数
        }
        else
        {
            MoneyUseCount = 0;
        }
        

        // The daily limit is the VIP row entry at the player's VIP level; remaining = limit -
        // used, and it can go below zero when the limit drops under the used count.
        int ExpMaxCount = exp.GetVIPList(vipLvl);                 //经验VIP限制次数
        int MoneyMaxCount = money.GetVIPList(vipLvl);             //银两VIP限制次数

        int ExpRemainCount = ExpMaxCount - ExpUseCount;           //经验剩余可许愿次数
        int MoneyRemainCount = MoneyMaxCount - MoneyUseCount;     //银两剩余可许愿次数

        //经验没有可许愿按钮
        if (ExpRemainCount <= 0)
        {
            UpdateNextTips(true);//下次升级提供许愿次数
            m_ExpNoBtn.SetActive(true);
            m_ExpHaveBtn.SetActive(false);
            m_NextVipTipsExp.gameObject.SetActive(true);
            m_ExpRemainCountGo.SetActive(false);
        }
        else
        {
            m_ExpNoBtn.SetActive(false);
            m_ExpHaveBtn.SetActive(true);
            m_NextVipTipsExp.gameObject.SetActive(false);
            m_ExpRemainCountGo.SetActive(true);
        }
        // Runs on every refresh, whatever the remaining count, so CanFreeExp and the free label
        // always follow the latest mission data.
        InitRightExpBtn();

        //银两没有可许愿按钮
        if (MoneyRemainCount <= 0 && (!IshasFreeTime()))
        {
            UpdateNextTips(false);//下次升级提供许愿次数
            m_MoneyNoBtn.SetActive(true);
            m_MoneyHaveBtn.SetActive(false);
            m_NextVipTipsMoney.gameObject.SetActive(true);
            m_WishLabel.gameObject.SetActive(true);
            m_MoneyCostPanel.SetActive(false);
            m_GoldRemainCountGo.SetActive(false);
        }
        else
        {
            m_NextVipTipsMoney.gameObject.SetActive(false);
            m_MoneyNoBtn.SetActive(false);
            m_MoneyHaveBtn.SetActive(true);
            // A free wish takes priority over the paid cost: the cost panel and the remaining
            // count are hidden even when paid wishes remain.
            if (IshasFreeTime())
            {
                m_WishLabel.gameObject.SetActive(true);
                m_MoneyCostPanel.SetActive(false);
                m_GoldRemainCountGo.SetActive(false);
            }
            else
            {
                m_WishLabel.gameObject.SetActive(false);
                m_MoneyCostPanel.SetActive(true);
                m_GoldRemainCountGo.SetActive(true);
            }
        }

        //经验剩余许愿次数
        if (ExpRemainCount == 0)
        {
            m_ExpWishCountLabel.text = "[FF5D6BFF]" + ExpRemainCount.ToString() + "[5FFFB9FF]/" + ExpMaxCount.ToString();
        }
        else
        {
            m_ExpWishCountLabel.text = "[5FFFB9FF]" + ExpRemainCount.ToString() + "/" + ExpMaxCount.ToString();
        }

        //银两剩余许愿次数
        if (MoneyRemainCount == 0)
        {
            m_MoneyWishCountLabel.text = "[FF5D6BFF]" + MoneyRemainCount.ToString() + "[5FFFB9FF]/" + MoneyMaxCount.ToString();
        }
        else
        {
            m_MoneyWishCountLabel.text = "[5FFFB9FF]" + MoneyRemainCount.ToString() + "/" + MoneyMaxCount.ToString();
        }
        
        //经验许愿需要消耗
        if (ExpUseCount < ExpWishData.ConsumMoneyListLength)
        {
            // Both wish kinds compare their cost against the GetMoney_YuanBao balance, and the
            // colour tag marks whether the player can pay it.
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < ExpWishData.GetConsumMoneyList(ExpUseCount))
            {
                m_ExpWishCostLabel.text = "[FF5D6BFF]" + ExpWishData.GetConsumMoneyList(ExpUseCount).ToString();
            }
            else
            {
                m_ExpWishCostLabel.text = "[ecd77b]" + ExpWishData.GetConsumMoneyList(ExpUseCount).ToString();
            }
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < ExpWishData.GetConsumMoneyList(ExpWishData.ConsumMoneyListLength - 1))
            {
                m_ExpWishCostLabel.text = "[FF5D6BFF]" + ExpWishData.GetConsumMoneyList(ExpWishData.ConsumMoneyListLength - 1).ToString();
            }
            else
            {
                m_ExpWishCostLabel.text = "[ecd77bFF]" + ExpWishData.GetConsumMoneyList(ExpWishData.ConsumMoneyListLength - 1).ToString();
            }
        }

        //银两许愿需要消耗
        if (MoneyUseCount < MoneyWishData.ConsumMoneyListLength)
        {
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < MoneyWishData.GetConsumMoneyList(MoneyUseCount))
            {
                m_MoneyWishCostLabel.text = "[FF5D6BFF]" + MoneyWishData.GetConsumMoneyList(MoneyUseCount).ToString();
            }
            else
            {
                m_MoneyWishCostLabel.text = "[ecd77bFF]" + MoneyWishData.GetConsumMoneyList(MoneyUseCount).ToString();
            }
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < MoneyWishData.GetConsumMoneyList(MoneyWishData.ConsumMoneyListLength - 1))
            {
                m_MoneyWishCostLabel.text = "[FF5D6BFF]" + MoneyWishData.GetConsumMoneyList(MoneyWishData.ConsumMoneyListLength - 1).ToString();
            }
            else
            {
                m_MoneyWishCostLabel.text = "[ecd77bFF]" + MoneyWishData.GetConsumMoneyList(MoneyWishData.ConsumMoneyListLength - 1).ToString();
            }                     
        }

        float nBaseFloat = 0.0f;

        PlayerData playerData = GameManager.gameManager.PlayerDataPool;

        int AddCount;

        // The bonus count is min(lifetime wish count, configured cap), floored at zero; e.g. 3
        // wishes, cap 10, addition 1000 gives a bonus of 3000.
        if (playerData.WishGoldAllCount < m_GoldAddMaxCount)
        {
            AddCount = playerData.WishGoldAllCount;
        }
        else
        {
            AddCount = m_GoldAddMaxCount;
        }
        if (AddCount < 0)
        {
            AddCount = 0;
        }

        nBaseFloat = m_GoldAddition * AddCount;       

        //许愿加银两 右上角
        m_GoldIncomeLab.text = string.Format(StrDictionary.GetClientDictionaryString(93129), (nBaseFloat / 10000f).ToString("F1"));
        //许愿获得 5500银两（预览）
        float nGetChip = (MoneyWishData.AwardMoney + nBaseFloat)/10000f;
        // A nonzero tenths digit selects the one-decimal format, otherwise plain formatting:
        // (50000 + 3000) / 10000 = 5.3 shows "5.3", while 60000 / 10000 = 6 shows "6".
        if ((nGetChip * 10) % 10 > 0)
            m_RealGoldNumLabel.text = StrDictionary.GetClientDictionaryString(93124, nGetChip.ToString("F1"));
        else
            m_RealGoldNumLabel.text = StrDictionary.GetClientDictionaryString(93124, nGetChip.ToString());

        nBaseFloat = 0.0f;
        if (playerData.WishExpAllCount < m_ExpAddMaxCount)
        {
            AddCount = playerData.WishExpAllCount;
        }
        else
        {
            AddCount = m_ExpAddMaxCount;
        }
        if (AddCount < 0)
        {
            AddCount = 0;
        }

        //许愿加经验 右上角
        nBaseFloat = m_ExpAddition * AddCount;
        // Unlike the silver bonus, the experience bonus is shown unscaled with one decimal.
        m_ExpIncomeLab.text = string.Format(StrDictionary.GetClientDictionaryString(93130), nBaseFloat.ToString("F1"));
        //许愿获得 8500经验（预览）
        m_RealExpNumLabel.text = StrDictionary.GetClientDictionaryString(93125, Utils.GetExpString(activityBonus.GetParamList(4)));
        // When the extra line is enabled, the font is made smaller and a second amount from the
        // show-exp row is appended; a missing row leaves only the base text.
        if (GameManager.gameManager.PlayerDataPool.YuanShenData.CheckShowHuaShenExp())
        {
            int iShowExpId = GameManager.gameManager.PlayerDataPool.YuanShenData.GetYuanShenShowExpId();
            FB_YuanShenShowExp expShowInfo = FB_YuanShenShowExpProvider.Instance.GetDataById(iShowExpId);
            if (null == expShowInfo)
                return;
            m_RealExpNumLabel.fontSize = 22;
            m_RealExpNumLabel.text = m_RealExpNumLabel.text + "," + StrDictionary.GetClientDictionaryString(194007, Utils.GetExpString(expShowInfo.GetParamList(0))); 
        }
    }
        
    /// <summary>
    /// Decides whether the experience button offers a free wish: it needs a VIP level above zero
    /// and no use today of the counter read here, which uses the same stamp * 1000 + count
    /// encoding.
    /// </summary>
    void InitRightExpBtn()
    {
        int ExpUseCount = 0;
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
        int ExpTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBandonBuyCount); //当天白银许愿免费次数
        int date1 = ExpTime / 1000;
        int RefreshTypedateTime1 = TimeCheckHelp.CheckRefreshTime(date1, ERefreshType.Day);//是否是今天
        if (date1 == RefreshTypedateTime1)
        {
            ExpUseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBandonBuyCount) % 1000;  //白银当天已用次数
        }
        else
        {
            ExpUseCount = 0;
        }
        if(vipLvl > 0 && ExpUseCount == 0)
        {
            CanFreeExp = true;
            m_ExpMoneyObj.gameObject.SetActive(false);
            m_ExpFreeLab.gameObject.SetActive(true);
            // The shown count is this VIP level's entry in limit row 33, from GetExpFreeCount.
            m_ExpFreeLab.text = StrDictionary.GetClientDictionaryString(93126, GetExpFreeCount());
        }
        else
        {
            CanFreeExp = false;
            m_ExpMoneyObj.gameObject.SetActive(true);
            m_ExpFreeLab.gameObject.SetActive(false); 
        }
    }

    /// <summary>
    /// Returns 0 when row 33 is missing, so the label then shows zero.
    /// </summary>
    int GetExpFreeCount()
    {
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
        FB_VIPLimit data = FB_VIPLimitProvider.Instance.GetDataById(33);  //白银许愿免费VIP限制表数据
        if(data != null)
        {
            return data.GetVIPList(vipLvl);
        }
        return 0;
    }
                
    //下次升级提供许愿次数
    public void UpdateNextTips(bool IsExp)
    {
        if (IsExp)
        {
            FB_VIPLimit exp = FB_VIPLimitProvider.Instance.GetDataById(3); //许愿经验VIP限制表数据
            int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
            bool IsMax = false;
            // The scan starts at the current level, which can never pass the strict greater-than
            // test, so in effect the search begins one level up; when no level is higher, the
            // fallback text is shown.
            for (int i = vipLvl; i < exp.VIPListLength; i++)
            {
                if (exp.GetVIPList(i) > exp.GetVIPList(vipLvl))
                {
                    m_NextVipTipsExp.text = StrDictionary.GetClientDictionaryString_WithNameSex(93114, i, exp.GetVIPList(i) - exp.GetVIPList(vipLvl));
                    IsMax = true;
                    break;
                }
            }
            if (!IsMax)
            {
                m_NextVipTipsExp.text = StrDictionary.GetClientDictionaryString_WithNameSex(93115);
            }
        }
        else
        {
            FB_VIPLimit money = FB_VIPLimitProvider.Instance.GetDataById(4); //许愿银两VIP限制表数据
            int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
            bool IsMax = false;
            for (int i = vipLvl; i < money.VIPListLength; i++)
            {
                if (money.GetVIPList(i) > money.GetVIPList(vipLvl))
                {
                    m_NextVipTipsMoney.text = StrDictionary.GetClientDictionaryString_WithNameSex(93114, i, money.GetVIPList(i) - money.GetVIPList(vipLvl));
                    IsMax = true;
                    break;
                }
            }
            if (!IsMax)
            {
                m_NextVipTipsMoney.text = StrDictionary.GetClientDictionaryString_WithNameSex(93115);
            }
        }
    }

    //点击许愿银两按钮
    public void OnClickWishMoney()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
        FB_VIPLimit money = FB_VIPLimitProvider.Instance.GetDataById(4); //许愿银两VIP限制表数据
        FB_WishBase OriginData = FB_WishBaseProvider.Instance.GetDataById(2);  //许愿消耗数据
        if (money == null || OriginData == null)
        {
            return;
        }
        int MoneyTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBuyCount); //当天银两许愿购买次数
        int date = MoneyTime / 1000;
        int MoneyUseCount;
        int RefreshTypedateTime = TimeCheckHelp.CheckRefreshTime(date, ERefreshType.Day);//是否是今天
        if (RefreshTypedateTime == date)
        {
            MoneyUseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishGoldBuyCount) % 1000;  //银两已用次数
        }
        else
        {
            MoneyUseCount = 0;
        }
        int MoneyMaxCount = money.GetVIPList(vipLvl);                 //银两VIP限制次数

        // The remaining count is taken before the index is clamped, so clamping only picks the
        // cost entry and never changes the limit check.
        int RemainCount = MoneyMaxCount - MoneyUseCount;          //银两剩余可许愿次数
        int nMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        if (MoneyUseCount >= OriginData.ConsumMoneyListLength)
        {
            MoneyUseCount = OriginData.ConsumMoneyListLength - 1;
        }
        // A free wish skips both the balance and the remaining-count checks, and IshasFreeTime
        // runs the countdown first.
        if ((nMoney >= OriginData.GetConsumMoneyList(MoneyUseCount) && RemainCount > 0) || IshasFreeTime())
        {
            CG_Wish_Ask sendMsg = new CG_Wish_Ask();
            sendMsg.RetType = 2; //银两
            NetworkSystem.Instance.SendMessage(sendMsg);
            
        }
        else
        {
            // When both fail, the out-of-wishes tip takes priority over the low-balance tip.
            if (RemainCount <= 0)
            {
                MessageTipManager.ShowTips(90011);
            }
            else if (nMoney < OriginData.GetConsumMoneyList(MoneyUseCount))
            {
                MessageTipManager.ShowTips(93118);
            }
        }
    }

    //点击Close
    public void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.WishUI);
    }

    // 点击许愿经验按钮
    public void OnClickWishExp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;   //VIP等级
        FB_VIPLimit exp = FB_VIPLimitProvider.Instance.GetDataById(3); //许愿经验VIP限制表数据
        FB_WishBase OriginData = FB_WishBaseProvider.Instance.GetDataById(1);  //许愿消耗数据
        if (exp == null || OriginData == null)
        {
            return;
        }
        int ExpTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishExpBuyCount); //当天经验许愿购买次数
        int date = ExpTime / 1000;
        int ExpUseCount;
        int RefreshTypedateTime = TimeCheckHelp.CheckRefreshTime(date, ERefreshType.Day);//是否是今天
        if (RefreshTypedateTime == date)
        {
            ExpUseCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.WishExpBuyCount) % 1000;  //经验已用次数
        }
        else
        {
            ExpUseCount = 0;
        }
        int ExpMaxCount = exp.GetVIPList(vipLvl);                 //经验VIP限制次数

        int RemainCount = ExpMaxCount - ExpUseCount;          //经验剩余可许愿次数
        int nMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        if (ExpUseCount >= OriginData.ConsumMoneyListLength)
        {
            ExpUseCount = OriginData.ConsumMoneyListLength - 1;
        }
        // With CanFreeExp set, the request goes out even when no paid wishes remain or the balance
        // is short.
        if ((nMoney >= OriginData.GetConsumMoneyList(ExpUseCount) && RemainCount > 0) || CanFreeExp)
        {
            CG_Wish_Ask sendMsg = new CG_Wish_Ask();
            sendMsg.RetType = 1; //经验
            NetworkSystem.Instance.SendMessage(sendMsg);
        }
        else
        {
            if (RemainCount <= 0)
            {
                MessageTipManager.ShowTips(90011);
            }
            else if (nMoney < OriginData.GetConsumMoneyList(ExpUseCount) && !CanFreeExp)
            {
                MessageTipManager.ShowTips(93118);
            }
        }

    }

    /// <summary>
    /// The left and right bursts use the same group as OnDisable, so closing the panel removes any
    /// burst still playing; 2000 is passed as the delete time.
    /// </summary>
    public void SetLeftEffect()
    {
        PlayEffect("WS_UI_qifu_01", m_LeftEffect, 2000, "BG_UI_qifu");
        GameManager.gameManager.SoundManager.PlaySoundEffect(22031);//银两
    }

    public void SetRightEffect()
    {
        PlayEffect("WS_UI_qifu_02", m_RightEffect, 2000, "BG_UI_qifu");
        GameManager.gameManager.SoundManager.PlaySoundEffect(23003);//经验
    }
    
    /// <summary>
    /// The path is the fixed folder prefix plus the name; the arguments go to CreateEffect as path,
    /// parent, delay, group, delete time, the same order as the free-hint call in WishCountDown.
    /// </summary>
    private void PlayEffect(string effname, GameObject parent, int nDeleteTime, string strGroupName, int nDelayTime = 0)
    {
        StringBuilder buff = new StringBuilder();
        buff.Remove(0, buff.Length);
        buff.Append("WSUIeffect/").Append(effname);

		EffectManager.Instance.CreateEffect(buff.ToString(), parent, nDelayTime, strGroupName, nDeleteTime);
       
    }

    /// <summary>
    /// Reads the first help title and content ids from the panel's UI info row; Replace turns each
    /// literal backslash-n pair in the text into a real line break before the left-aligned box
    /// opens.
    /// </summary>
    private void OnClickHelpBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        var info = FB_UIInfoProvider.Instance.GetDataById((int)EUIID.WishUI);
        string title = StrDictionary.GetClientDictionaryString(info.GetMoreInfoTitleIdList(0));
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(info.GetMoreInfoContentIdList(0)).Replace("\\n", "\n"), title, NGUIText.Alignment.Left);
    }
}
