/*
 * Renders one activity button from an FB_ActivityBase record and routes its clicks. InitItem binds
 * a record, works out the seconds left from server config or player data, turns that into a
 * Time.time deadline and places the button by slot index. Update then refreshes the countdown once
 * per second and calls TimeOut when the deadline passes, which can fire Event_RecyleActivityMenu
 * with this item. Red dots come from many checker calls, either run through a deferred
 * ExeCheckAllRedPoint that CheckAllRedPoint schedules or set directly on bind and by event
 * handlers. OnOpen and OnClose tween the button, and ChangeEffectAlpha fades any effect icon
 * through a shared MaterialPropertyBlock; Awake must run first, because it binds the prefab slots,
 * wires the click and subscribes the events.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using hotfix;
using Games.GlobeDefine;
using hotfix.FB;
using Games;
using Games.LogicObj;
using Shark;

/// <summary>
/// One component backs one button, and InitItem can be called again with another record. When the
/// id changes, the previous effect group is recycled and the renderer cache is cleared; the
/// deadline is recomputed on every call.
/// </summary>
public class ActivityMenuItem : ComponentBase
{
    /// <summary>
    /// Categories compared with FB_ActivityBase.ActivityType and FB_ActivityType.Id. Daily,
    /// TimeLimit and Festival select the lists scanned in CheckRedPoing_Activity. TimeLimit also
    /// gates clicks outside the activity window and fires extra events in TimeOut and
    /// ItemBtnOnClick.
    /// </summary>
    enum EActivityType
    {
        Type_Daily = 1,
        Type_TimeLimit = 2,
        Type_Festival = 3,
        Type_FindReward = 7,
        Type_YongHengBaoKu = 8,
    }

    /// <summary>
    /// Values of FB_ActivityBase.SearchType, switched on in ItemBtnOnClick to decide how a click
    /// reaches its target. A value with no case there does nothing inside the switch, but the
    /// closing events after the switch still fire.
    /// </summary>
    enum ESearchType
    {
        Type_UI = 0,
        Type_NPC = 1,            //发现NPC
        Type_WeiZhenTianXia = 2, //威震天下
        Type_Pvp = 3,
        Type_Guild = 4,
        Type_RiChang = 5,
        Type_YunGou = 7,
        Type_TreasurePlace = 8,
        Type_Ladder = 9,         //天梯
        Type_ChangeJob = 10,     //转职
        Type_TianXingBaoGe = 11, //天星宝阁
        Type_XianShiQiangGou = 12,
        Type_JingCaiHuoDong = 13,
        Type_DuanWu = 14,
        Type_FIFAWorldCup = 15,
        Type_NationalDay = 17,
        Type_Chiji = 18,          //迟暮秘宝抽奖
    }

    /// <summary>
    /// These view references are filled by InitInspector from the AttributeList slot order. The
    /// ones guarded by a null check keep any value assigned before Awake; the rest are overwritten
    /// every time InitInspector runs.
    /// </summary>
    private UISprite m_ActivityIcon;
    private UISprite m_ActivityIconName;
    private UILabel m_TimeLimit;
    private GameObject TimeLimitGO;
    private GameObject m_EffectRoot;
    /// <summary>
    /// GetRedPoint reports its activeSelf and TimeOut turns it off before recycling; all writes in
    /// this class go through SetRedPoint.
    /// </summary>
    public GameObject m_RedPoint;
    private GameObject m_QiPao; //堆积的活动按钮图标 不闪的时候显示“活动”闪的时候显示新活动
    private UILabel m_QiPaoLabel;
    private UILabel m_NameLabel;

    /// <summary>
    /// Gates the once-per-second countdown in Update. InitItem sets it true, then the menu,
    /// job-change and VIP branches switch it off; Update clears it on timeout or when no record is
    /// bound. ItemBtnOnClick runs its generic dispatch only while it is true.
    /// </summary>
    [HideInInspector]
    public bool IsActiveTime = false;
    /// <summary>
    /// Set by the bCharge event handler and consumed by the next per-second tick in Update, which
    /// runs Tick_Xianyu once and clears it. While IsActiveTime is false the flag just waits.
    /// </summary>
    [HideInInspector]
    public bool IsCharge = false;

    /// <summary>
    /// Server-clock minute of the last Tikc_Minute run, -1 before the first; a call in the same
    /// minute returns early unless forced.
    /// </summary>
    int m_nLastTickMinute = -1;
    /// <summary>
    /// Countdown deadline on the Time.time scale. InitItem first stores the remaining seconds here
    /// and then adds Time.time, so FormatTime and Update read the remaining time as this value
    /// minus Time.time.
    /// </summary>
    double m_fResidueTime;
    /// <summary>
    /// The bound record. Many methods return early while it is null, and Update leaves countdown
    /// mode when it is null.
    /// </summary>
    Shark.FB_ActivityBase m_Data;
    /// <summary>
    /// Id of the previously bound activity, -1 until the first InitItem. A different id on
    /// rebinding triggers RecyleBtnEffect on the old id and clears vRenders.
    /// </summary>
    int m_lastDataId = -1;
    /// <summary>
    /// Horizontal spacing per slot: index n sits at x = -n * 63, so index 2 lands at -126.
    /// </summary>
    private const int COMMON_WIDTH = 63;
    /// <summary>
    /// Maps an activity id to its effect group name. SetEffectIcon fills it with EFFECTGROUPNAME
    /// plus the id, and RecyleBtnEffect reads it back, so one id keeps the same group name across
    /// rebinding.
    /// </summary>
    Dictionary<int, string> m_EffectIconDic = new Dictionary<int, string>();
    /// <summary>
    /// Preview flag. InitItem can only turn it on. Update turns it off when 60 s or less remain, or
    /// at the deadline; in the second case it buys one extra tick before TimeOut runs.
    /// </summary>
    [HideInInspector]
    public bool IsPreview = false;
    /// <summary>
    /// Time.time at which the per-second part of Update may run next.
    /// </summary>
    float m_SecondUpdate = 0f;
    /// <summary>
    /// Prefix for effect group names; the activity id is appended to it, so id 1005 gives this
    /// prefix followed by 1005.
    /// </summary>
    string EFFECTGROUPNAME = "ActivityMenuItemEffectGroup";
    /// <summary>
    /// True once SetEffectIcon has created the animated icon for the current binding. It blocks a
    /// second CreateEffect and lets ChangeEffectAlpha act; RecyleBtnEffect clears it.
    /// </summary>
    bool m_IsEffectIcon = false;
    GameObject m_NewIcon;
    GameObject m_EffectIcon;
    /// <summary>
    /// Scale tween used by PlayFirstOpenTween; the icon and the effect are reparented under it
    /// while it plays.
    /// </summary>
    TweenScale m_FirstOpenTween;
    /// <summary>
    /// Child that OnOpen animates with staggered position, alpha and scale tweens. Its UIWidget
    /// alpha drives the effect fade while opening.
    /// </summary>
    GameObject m_OpenTween;
    /// <summary>
    /// Normal parent of the icon and the effect; it is hidden while the first-open tween owns them.
    /// </summary>
    GameObject m_Tween;
    /// <summary>
    /// Root alpha and position tweens driven by OnOpen and OnClose. The alpha tween's finish also
    /// calls ChangeEffectAlpha.
    /// </summary>
    TweenAlpha m_TweemAlpha;
    TweenPosition m_TweenPosition;
    TweenPosition m_OpenTweenPos;
    TweenAlpha m_OpenTweenAlpha;
    TweenScale m_OpenTweenScale;
    /// <summary>
    /// Update runs ExeCheckAllRedPoint on any frame where Time.time is past this value and then
    /// sets it back to -1. CheckAllRedPoint moves it 0.5 s ahead, which holds the check back for
    /// that gap.
    /// </summary>
    float m_fTimeCheck = -1f;
    /// <summary>
    /// Delay that CheckAllRedPoint adds before the deferred red-dot check.
    /// </summary>
    float m_fTimeCheckGap = 0.5f;

    /// <summary>
    /// Slot index from InitItem; it sets the x position and the OnOpen stagger delay.
    /// </summary>
    int Index;
    /// <summary>
    /// Whether the menu is expanded. OnOpen and OnClose set it, ChangeEffectAlpha uses it to pick
    /// the fade direction, and the BlackCard branch of InitItem computes a deadline only while it
    /// is true.
    /// </summary>
    public bool m_IsOpen = true;
    /// <summary>
    /// True from OnOpen or OnClose until the fade reaches full or zero alpha; ChangeEffectAlpha
    /// does nothing while it is false.
    /// </summary>
    bool bChangeEffectAlpha = false;
    /// <summary>
    /// Alpha sources for the effect fade: the open child's widget while opening, and this object's
    /// widget while closing.
    /// </summary>
    UIWidget m_OpenWidget;
    UIWidget m_CloseWidget;
    /// <summary>
    /// Last alpha pushed to the effect renderers.
    /// </summary>
    float fCacheAlpha = 1f;
    /// <summary>
    /// Renderers under m_EffectIcon. SetRender gathers them lazily, and they are dropped when the
    /// bound id changes, because a new effect brings new renderers.
    /// </summary>
    Renderer[] vRenders;
    /// <summary>
    /// One block is reused for every renderer write, so fading allocates nothing per call. Awake
    /// creates it before anything can call SetRender.
    /// </summary>
    MaterialPropertyBlock propertyBlock;

    /// <summary>
    /// Plain accessor for m_Data. Setting it bypasses InitItem, so the icon, timer and position are
    /// not refreshed.
    /// </summary>
    public Shark.FB_ActivityBase ActivityData { 
        get {
            return m_Data;
        }

        set {
            m_Data = value;
        }

    }

    /// <summary>
    /// Shortcut to the shared ActivityTimeManager on the player data pool; GetRemainTime uses it
    /// for the SupportPerson group.
    /// </summary>
    private ActivityTimeManager ActivityTimeManager
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ActivityTimeManager;
        }
    }

    /// <summary>
    /// Resting local position saved by InitItem; OnOpen slides back to it from 60 units to the
    /// right.
    /// </summary>
    Vector3 m_InitPos;

    /// <summary>
    /// One-shot guard for the ID 31 countdown event in Update. Nothing in this class sets it back
    /// to true, so that event fires at most once per component.
    /// </summary>
    bool guildGasRefineFlag = true;

    /// <summary>
    /// Reads the prefab's AttributeList by fixed slot: game objects 0–11 and sprite 0 must be in
    /// the order used below, otherwise the wrong components are bound or the index goes out of
    /// range. It also adds the click handler and the fade callbacks, so it must run only once per
    /// component; Awake is its only caller here.
    /// </summary>
    void InitInspector()
    {
        AttributeList attrs = GetAttrList();
        List<GameObject> gameObjectList = attrs.m_lstGameObj;
        if (m_ActivityIcon == null)
        {
            m_ActivityIcon = gameObjectList[0].GetComponent<UISprite>();
        }
        if (m_TimeLimit == null)
        {
            m_TimeLimit = gameObjectList[1].GetComponent<UILabel>();
            TimeLimitGO = m_TimeLimit.gameObject;
        }
        if (m_EffectRoot == null)
        {
            m_EffectRoot = gameObjectList[2];
        }
        if (m_RedPoint == null)
        {
            m_RedPoint = gameObjectList[3];
        }
        if (m_QiPao == null)
        {
            m_QiPao = gameObjectList[4];
            // The bubble starts hidden; ActivityTip shows it.
            m_QiPao.SetActive(false);
        }
        if (m_QiPaoLabel == null)
        {
            m_QiPaoLabel = gameObjectList[5].GetComponent<UILabel>();
        }
        if (m_NameLabel == null)
        {
            m_NameLabel = gameObjectList[6].GetComponent<UILabel>();
        }
        m_NewIcon = gameObjectList[7];

        // The name sprite comes from the sprite list, not the game-object list.
        m_ActivityIconName = attrs.m_lstSprite[0];

        m_EffectIcon = gameObjectList[8];
        m_FirstOpenTween = gameObjectList[9].GetComponent<TweenScale>();
        m_OpenTween = gameObjectList[10];
        m_Tween = gameObjectList[11];

        // The tween and widget components are fetched without null guards. The open child must
        // carry TweenPosition, TweenAlpha, TweenScale and UIWidget, and this object must carry
        // UIWidget, TweenAlpha, TweenPosition and UIButton.
        m_OpenWidget = m_OpenTween.GetComponent<UIWidget>();
        m_CloseWidget = gameObject.GetComponent<UIWidget>();
        m_TweemAlpha = gameObject.GetComponent<TweenAlpha>();
        m_TweenPosition = gameObject.GetComponent<TweenPosition>();

        m_OpenTweenPos = m_OpenTween.GetComponent<TweenPosition>();
        m_OpenTweenAlpha = m_OpenTween.GetComponent<TweenAlpha>();
        m_OpenTweenScale = m_OpenTween.GetComponent<TweenScale>();

        // Clicks reach ItemBtnOnClick through the button's onClick list.
        EventDelegate.Callback goDelegateMethod = ItemBtnOnClick;
        gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(goDelegateMethod));

        // Calling ChangeEffectAlpha when either fade ends lets it read the final widget alpha,
        // then stop the fade or hide the effect.
        m_OpenTweenAlpha.SetOnFinished(ChangeEffectAlpha);
        m_TweemAlpha.SetOnFinished(ChangeEffectAlpha);
    }
    /// <summary>
    /// Creates the property block, binds the view, then calls OnEnable itself to subscribe the
    /// three toggled events.
    /// </summary>
    public override void Awake()
    {
        propertyBlock = new MaterialPropertyBlock();
        m_SecondUpdate = 0f;
        InitInspector();
        OnEnable();
        // Event_ActivityTip is subscribed here, not in OnEnable, so it stays live while the object
        // is disabled and is removed only in OnDestroy.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ActivityTip, ActivityTip);
    }

    /// <summary>
    /// Subscribes the three handlers that OnDisable removes, keeping the pair symmetrical.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTimeLimitActRetPoint, bCharge);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_CloseActivityMenuRedPoint, CloseActivityMenuRedPoint);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAllRedPoint, CheckAllRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTimeLimitActRetPoint, bCharge);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_CloseActivityMenuRedPoint, CloseActivityMenuRedPoint);
    }

    /// <summary>
    /// Calls OnDisable to drop the toggled events, then removes the ActivityTip handler that only
    /// Awake subscribes.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ActivityTip, ActivityTip);
    }
    //帧数调控
    public override void Update()
    {
        // Deferred red-dot check. It runs on any frame where Time.time is past m_fTimeCheck, even
        // when no countdown is active, because it comes before the IsActiveTime gate.
        if (m_fTimeCheck < Time.time)
        {
            m_fTimeCheck = -1f;
            ExeCheckAllRedPoint();
        }

        // Everything below is the countdown, skipped while no deadline is tracked.
        if (!IsActiveTime)
        {
            return;
        }

        // Throttles the countdown to once per second of Time.time: a tick at 10.3 sets the next
        // one to 11.3.
        if (m_SecondUpdate > Time.time)
        {
            return;
        }
        m_SecondUpdate = Time.time + 1f;
        // Deadline still ahead: refresh the label. Example: InitItem at Time.time 100 with 3600 s
        // left sets the deadline to 3700, and the ticks format the text until 3700.
        if (Time.time < m_fResidueTime)
        {
            FormatTime();
            if (IsPreview && m_fResidueTime - Time.time <= 60) //持续最后一帧过后，消失
            {
                IsPreview = false;
            }
            if (m_Data != null)
            {
                if (guildGasRefineFlag && m_Data.ID == 31 && m_fResidueTime - Time.time <= 10)//冰河魔矿活动倒计时
                {
                    guildGasRefineFlag = false;
                    if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_GuildGasRefiningCountDown);
                    }
                }
                // For the configured red-bag activity, every per-second tick before the deadline
                // calls CheckDurOneMinuteDo on its data.
                if (m_Data.ID == GameManager.gameManager.ServerCfg.AcRedBagId)
                {
                    GameManager.gameManager.PlayerDataPool.AcRedBagData.CheckDurOneMinuteDo();
                }
            }
        }
        else if (!IsPreview)
        {
            // Deadline passed and no preview: stop ticking and let TimeOut fire its events and
            // possibly recycle this button.
            IsActiveTime = false;
            TimeOut();
        }
        else
        {
            // Preview at the deadline: only the flag is cleared, so TimeOut runs on the next tick,
            // one second later.
            IsPreview = false;
        }
        // No record bound: leave countdown mode.
        if (m_Data == null)
        {
            IsActiveTime = false;
            return;
        }
        // A pending bCharge event refreshes the recharge red dots once, then the flag is cleared.
        if (IsCharge)
        {
            Tick_Xianyu();
            IsCharge = false;
        }
        // Called on every tick, but it returns early within the same server-clock minute.
        Tikc_Minute();
    }

    /// <summary>
    /// Fades the effect icon from the widget alphas. Opening activates the effect and copies
    /// m_OpenWidget.alpha, stopping at 1; closing copies this object's widget alpha and hides the
    /// effect at 0. The alpha is sampled only when this method is called, by OnOpen, OnClose,
    /// SetEffectIcon, RecyleBtnEffect and the tween finish callbacks, not every frame.
    /// </summary>
    void ChangeEffectAlpha()
    {
        if (!m_IsEffectIcon)
        {
            return;
        }
        if (!bChangeEffectAlpha)
        {
            return;
        }
        if (m_IsOpen)
        {
            if (!m_EffectIcon.activeSelf)
            {
                // The renderers are set to 0 before activation so the fade starts from
                // transparent; when the renderer cache is empty, this call only fills it.
                SetRender(0);
                m_EffectIcon.SetActive(true);
            }
            // The opening fade ends once the open child's widget is fully opaque.
            fCacheAlpha = m_OpenWidget.alpha;
            if (fCacheAlpha >= 1)
            {
                bChangeEffectAlpha = false;
            }
        }
        else
        {
            // Closing: at zero the effect is deactivated and the fade ends.
            fCacheAlpha = m_CloseWidget.alpha;
            if (fCacheAlpha <= 0)
            {
                bChangeEffectAlpha = false;
                m_EffectIcon.SetActive(false);
            }
        }
        SetRender(fCacheAlpha);
    }

    /// <summary>
    /// Writes an alpha into the shader Alpha property of every cached effect renderer through the
    /// shared MaterialPropertyBlock, so the materials are not duplicated. When the cache is empty
    /// it only gathers the renderers, inactive ones included, and returns; alpha writes start with
    /// the next call.
    /// </summary>
    void SetRender(float alpha)
    {
        if (vRenders == null)
        {
            vRenders = m_EffectIcon.GetComponentsInChildren<Renderer>(true);
            return;
        }
        for (int i = 0; i < vRenders.Length; i++)
        {
            Renderer r = vRenders[i];
            // The renderer's current block is read first, so other per-renderer properties survive
            // the Alpha write.
            r.GetPropertyBlock(propertyBlock);
            propertyBlock.SetFloat(ShaderProp.Alpha, alpha);
            r.SetPropertyBlock(propertyBlock);
        }
    }

    /// <summary>
    /// Handler for Event_CheckTimeLimitActRetPoint. It only sets IsCharge and leaves the work to
    /// the next per-second tick in Update.
    /// </summary>
    public void bCharge()
    {
        IsCharge = true;
    }

    /// <summary>
    /// UIChecker.SetActive applies the visibility; every red-dot write in this class goes through
    /// here.
    /// </summary>
    void SetRedPoint(bool show)
    {
        UIChecker.SetActive(m_RedPoint, show);
    }

    public bool GetRedPoint()
    {
        return m_RedPoint.activeSelf;
    }

    //活动限制续冲的
    public void Tick_Xianyu()
    {
        // Clears the red dot, then re-evaluates it only for the configured recharge and all-people
        // ids. For any other id the dot stays off after this call.
        if (m_Data == null)
        {
            return;
        }
        //充值
        SetRedPoint(false);

        ServerConfig Cfg = GameManager.gameManager.ServerCfg;
        //限制活动续冲的有充值返利和全民鸿利
        if (m_Data.ID == Cfg.RechargeActivityBaseId)
        {
            SetRedPoint(GetRedPointByActivityBaseId(Cfg.RechargeActivityBaseId));
        }
        if (m_Data.ID == Cfg.AllPeopleActivityBaseId)
        {
            SetRedPoint(GetRedPointByActivityBaseId(Cfg.AllPeopleActivityBaseId));
        }
    }

    //一分钟只检查一次前段时间点确定的
    public void Tikc_Minute(bool forceCheck = false)
    {
        if (m_RedPoint == null)
        {
            return;
        }
        if (m_Data == null)
        {
            return;
        }
        // The minute comes from the server clock, not the device clock.
        DateTime Cur = TimeCheckHelp.GetCurServerDateTime();
        if (!forceCheck)
        {
            if (m_nLastTickMinute == Cur.Minute)
            {
                return;
            }
        }
        // Forced or not, this store is the only state the method changes.
        m_nLastTickMinute = Cur.Minute;
    }

    /// <summary>
    /// Computes and writes the red dot for one id and returns the same value. Later steps override
    /// earlier ones: the switch picks a checker for fixed ids, the three id ranges replace that
    /// result, the config-driven id list replaces it again through GetRedPointByActivityBaseId, and
    /// a FunctionBaseID above 0 finally ANDs it with the player's function-open bit. An id matched
    /// by none of these ends with the dot off.
    /// </summary>
    bool SetNormalRedPoint(int vId)
    {
        bool Show = false; //多个红点ID是否显示
        switch (vId)
        {
            case (int)Shark.ActivityBaseID.Ladder://天梯红点
                Show = GameManager.gameManager.UpAndRedPointManager.CheckLadderRedPoint();
                break;
            case (int)Shark.ActivityBaseID.MemoryChallenge:
                GameManager.gameManager.UpAndRedPointManager.CheckMemoryChallengeRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ActivityMenu:
                Show = CheckRedPoing_Activity() || CheckActivityBtnAvatarRed();
                break;
            case (int)Shark.ActivityBaseID.YunGou:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckYunGouRedPoint();
                if (TimeCheckHelp.IsTrigger(ETriggerType.Week, 1800)) //一周特效触发检查
                {
                    // Besides the dot, the YunGou case turns on the effect root when the weekly
                    // trigger check passes; this method never turns it off.
                    m_EffectRoot.SetActive(true);
                }
                break;
            case (int)Shark.ActivityBaseID.AllPeopleActivityBase:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckActivityAllPeople()
                         || GameManager.gameManager.UpAndRedPointManager.CheckMiJuanShop()
                        || GameManager.gameManager.UpAndRedPointManager.CheckMiBaoShop();
                break;
            case (int)Shark.ActivityBaseID.ChangeJobBase:
                Show = GameManager.gameManager.UpAndRedPointManager.IsChangeJobRedPoint();
                break;

            case (int)Shark.ActivityBaseID.Recharge:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckDailyRecharge();
                break;
            case (int)Shark.ActivityBaseID.MergeActivity:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckCanShowMergeActRedPoint();
                break;
            case (int)Shark.ActivityBaseID.LevelSealRewardEnter:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckLevelSealCopySceneFristEnter();
                break;
            case (int)Shark.ActivityBaseID.ACXianGouLiBaoBase:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckPurchaseAndRestitutRed();
                break;
            case (int)Shark.ActivityBaseID.ACDorveraShiZhiYuanBase:
                Show = !(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(Shark.EMissionFlagId.ACDorveraShiZhiYuanMFId));
                break;
            case (int)Shark.ActivityBaseID.ACTaiGuBase: //泰古遗宝
                // The red dot is considered only while function bit 514 is open and the end time
                // is non-negative. Both times are millisecond counts, and multiplying by 10000
                // turns them into DateTime ticks of 100 ns each; the dot also needs the end not to
                // have passed.
                if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 514) && GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime >= 0)
                {
                    DateTime endTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime * 10000);
                    DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                    if (endTime >= curTime)
                    {
                        Show = GameManager.gameManager.PlayerDataPool.IsShowTaiGuYiBaoRedPoint || GameManager.gameManager.UpAndRedPointManager.CheckTaiGuYiBaoFreeItem();
                    }
                }
                break;
            case (int)Shark.ActivityBaseID.ACDorveraKunDuoBaoBase: //乾坤夺宝
                Show = GameManager.gameManager.UpAndRedPointManager.CheckQKZBRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ACCardHuntBaseID: //翻牌活动
                Show = GameManager.gameManager.UpAndRedPointManager.CheckCardTreasureHunt();
                break;
            case (int)Shark.ActivityBaseID.ACJuBao_CardRankBase: //翻牌排行活动
                Show = GameManager.gameManager.UpAndRedPointManager.CheckCardRankRedPoint();
                break;
            case 1400:  //完美情人节
                Show = GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryMissionRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ChickenLittle:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckChickenLittleDailyMissionRedPoint() || GameManager.gameManager.UpAndRedPointManager.CheckChickenLittleMysteriousGiftRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ZhuTianSaoLeiActBaseId:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckZhuTianBaoLunRedPoint();
                break;
            case (int)Shark.ActivityBaseID.LuckyRollNew:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckLuckyRollNewRed();
                break;
            case (int)Shark.ActivityBaseID.QiYuanBaoGeId:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckQiYuanBaoGeRed();
                break;
            case (int)Shark.ActivityBaseID.TreasureHunt:
                Show = GameManager.gameManager.PlayerDataPool.TreasureActivityData.CanShowTreasureActivityRedPoint();
                // Each check for TreasureHunt also resizes the name sprite to its pixel size.
                m_ActivityIconName.MakePixelPerfect();
                break;
            case (int)Shark.ActivityBaseID.JuBaoPenBase:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckJuBaoPen();
                break;
            case (int)Shark.ActivityBaseID.JuBaoPenNewBase:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckJuBaoPen();
                break;
            case (int)Shark.ActivityBaseID.BlackCardBase:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckBlackCard();
                break;
            // Both lottery ids share one checker.
            case (int)Shark.ActivityBaseID.JuBaoFreeLottery:
            case (int)Shark.ActivityBaseID.JuBaoRichLottery:
                Show = GameManager.gameManager.UpAndRedPointManager.JuBaoRedPoint();
                break;
            case (int)Shark.ActivityBaseID.BaiWanJiJieBase:
                Show = GameManager.gameManager.UpAndRedPointManager.BaiWanJiJieRedPoint();
                break;
            case (int)Shark.ActivityBaseID.BaiWanJiJieBase2:
                Show = GameManager.gameManager.UpAndRedPointManager.BaiWanJiJieRedPoint2();
                break;
            case (int)Shark.ActivityBaseID.ActivityZaDan:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckActivityZaDanRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ActivityApple:
                Show = GameManager.gameManager.UpAndRedPointManager.CheckActivityAppleRedPoint();
                break;
            case (int)Shark.ActivityBaseID.ChongJiActivity:
                Show = GameManager.gameManager.UpAndRedPointManager.ChongJiGiftRedPoint();
                break;
            case (int)Shark.ActivityBaseID.StarCraftActivity:
                Show = GameManager.gameManager.PlayerDataPool.ShenYuData.RacingRewardRedPoint();
                break;
            default:
                break;
        }
        // The ranges are tested after the switch and overwrite its result: an id between
        // DirectBuySt and DirectBuyEd takes the direct-buy checker's answer whatever the switch
        // set.
        if (vId >= (int)ActivityBaseID.DirectBuySt && vId <= (int)ActivityBaseID.DirectBuyEd)
        {
            Show = GameManager.gameManager.UpAndRedPointManager.CheckActivityDaZhiGouRedPointByBaseId(vId);
        }
        else if (vId >= (int)ActivityBaseID.MergeRankSt && vId <= (int)ActivityBaseID.MergeRankEd)
        {
            Show = GameManager.gameManager.UpAndRedPointManager.CheckMergeRankRedPointByBaseId(vId);
        }
        else if (vId >= (int)Shark.ActivityBaseID.NewRechargeSt && vId <= (int)Shark.ActivityBaseID.NewRechargeEd)
        {
            Show = GameManager.gameManager.UpAndRedPointManager.NewRechRedPoint(vId);
        }
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        // The list is rented from MyListPool and recycled before the method returns. It holds the
        // fixed ids and server-configured ids whose dot comes from GetRedPointByActivityBaseId.
        List<int> ActivityIds = MyListPool<int>.Get();
        ActivityIds.Add((int)Shark.ActivityBaseID.ExpAdd);
        ActivityIds.Add((int)Shark.ActivityBaseID.ReCharge);
        ActivityIds.Add((int)Shark.ActivityBaseID.TreasurePlace);
        ActivityIds.Add((int)Shark.ActivityBaseID.World_CupAndEuro);
        ActivityIds.Add(serverCfg.ActivityTreasureHuntId);
        ActivityIds.Add(serverCfg.AcRedBagId);
        ActivityIds.Add(serverCfg.StarWishId);
        ActivityIds.Add(serverCfg.GreetingCardId);
        ActivityIds.Add(serverCfg.AcWGQiBaoBaseId);
        ActivityIds.Add(serverCfg.OneRechargeActivityBaseId);
        ActivityIds.Add(serverCfg.OneConsumeActivityBaseId);
        ActivityIds.Add(serverCfg.TotalRechargeActivityBaseId);
        ActivityIds.Add(serverCfg.TotalConsumeActivityBaseId);
        int Count = ActivityIds.Count;
        // A match replaces Show with GetRedPointByActivityBaseId's answer, and the loop stops at
        // the first match.
        for (int i = 0; i < Count; i++)
        {
            if (ActivityIds[i] == vId)
            {
                Show = GetRedPointByActivityBaseId(vId);
                break;
            }
        }
        MyListPool<int>.Recycle(ActivityIds);

        // Function gate: with FunctionBaseID 12, Show stays true only if bit 12 of FunctionOpen is
        // set. A missing record or a FunctionBaseID of 0 or less skips the gate.
        var functionBase = FB_ActivityBaseProvider.Instance.GetDataById(vId);
        if (functionBase != null && functionBase.FunctionBaseID > 0)
        {
            Show = Show && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, functionBase.FunctionBaseID);
        }
        SetRedPoint(Show);
        return Show;
    }

    /// <summary>
    /// For a drop-down parent, this lights the dot if any non-negative child id in DropBtnIDList
    /// passes SetNormalRedPoint. Each child check, and the JuBaoPen and Pray calls, also write this
    /// item's dot, but the final SetRedPoint(Show) decides the result: on when a child returned
    /// true, off otherwise.
    /// </summary>
    void SetDropRedPoint(Shark.FB_ActivityBase vData)
    {
        bool Show = false;
        for (int i = 0; i < vData.DropBtnIDListLength; i++)
        {
            if (vData.GetDropBtnIDList(i) >= 0)
            {
                if (m_Data.ID == (int)Shark.ActivityBaseID.JuBaoPenBase)
                {
                    SetRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckJuBaoPen());
                }
                // The first child whose check is true ends the scan.
                Show = SetNormalRedPoint(vData.GetDropBtnIDList(i));
                if (Show)
                {
                    break;
                }
                if (m_Data.ID == (int)Shark.ActivityBaseID.ACPrayBaseId)
                {
                    SetRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckActivityPrayRedPoint());
                }
            }
        }
        SetRedPoint(Show);

    }

    /// <summary>
    /// 检测活动对应的红点
    /// </summary>
    public bool GetRedPointByActivityBaseId(int ActivityId)
    {
        // Compares the id with each server-configured activity id in turn and returns true at the
        // first matching check that reports a dot; an id matched by none returns false. If one id
        // equals several configured ids, a later check still runs when an earlier one was false.
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (ActivityId == serverCfg.RechargeActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckActivityReCharge())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.AllPeopleActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckActivityAllPeople())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.SignInActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn())
            {
                return true;
            }
        }
        else if (ActivityId == (int)Shark.ActivityBaseID.AllPeopleActivityBase && serverCfg.SignInActivityBaseId == (int)Shark.ActivityBaseID.TreasurePlace)
        {
            // Fallback when the first sign-in activity is configured as TreasurePlace: the
            // AllPeopleActivityBase id runs the sign-in check, but only while server time lies in
            // [FestivalSignInStart, FestivalSignInEnd).
            DateTime cur = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            DateTime StartTime = serverCfg.FestivalSignInStart;
            DateTime EndTime = serverCfg.FestivalSignInEnd;
            if (cur >= StartTime && cur < EndTime)
            {
                if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn())
                {
                    return true;
                }
            }
        }
        if (ActivityId == serverCfg.SignInActivityBaseId2)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn2())
            {
                return true;
            }
        }
        else if (ActivityId == (int)Shark.ActivityBaseID.AllPeopleActivityBase && serverCfg.SignInActivityBaseId2 == (int)Shark.ActivityBaseID.TreasurePlace)
        {
            // Same fallback for the second sign-in activity, using its own start and end times.
            DateTime cur = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            DateTime StartTime = serverCfg.FestivalSignInStart2;
            DateTime EndTime = serverCfg.FestivalSignInEnd2;
            if (cur >= StartTime && cur < EndTime)
            {
                if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn2())
                {
                    return true;
                }
            }
        }
        if (ActivityId == serverCfg.FesShopActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.FesShopActivityBaseId2)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop2())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.FesShopActivityBaseId3)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop3())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.FesCarnicalActBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckFescarnical())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.OneRechargeActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckOneRechargeRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.OneConsumeActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckOneConsumeRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.TotalConsumeActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckTotalConsumeRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.TotalRechargeActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckTotalRechargeRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.TianXingActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckTianXingBaoGe())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.JiuTianActivityBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckTreasurePlace())
            {
                return true;
            }
        }
        if (ActivityId == serverCfg.LuckyRollABId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckLuckyRollNewRed())
            {
                return true;
            }
        }
        if (ActivityId == GameManager.gameManager.ServerCfg.ActivityTreasureHuntId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckActivityTreasureHunt())
            {
                return true;
            }
        }
        // For the red-bag id, the send state is refreshed before the check, so every query for
        // this id updates that data too.
        if (ActivityId == GameManager.gameManager.ServerCfg.AcRedBagId)
        {
            //检查是否开始有红包可领
            GameManager.gameManager.PlayerDataPool.AcRedBagData.CheckStartSendRedBagState();
            //检查是否有红包信息没有
            if (GameManager.gameManager.UpAndRedPointManager.CheckAcRedBag())
            {
                return true;
            }
        }
        if (ActivityId == GameManager.gameManager.ServerCfg.StarWishId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckStarWishRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == GameManager.gameManager.ServerCfg.GreetingCardId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckGreetingCardRedPoint())
            {
                return true;
            }
        }
        if (ActivityId == GameManager.gameManager.ServerCfg.AcWGQiBaoBaseId)
        {
            if (GameManager.gameManager.UpAndRedPointManager.CheckAcWGQiBaoRedPoint())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Event handler: sets this item's dot to bIsActive only when the event's activity id is the
    /// bound one; other buttons ignore it.
    /// </summary>
    void CloseActivityMenuRedPoint(int ActivityId, bool bIsActive)
    {
        if (m_Data == null)
        {
            return;
        }

        if (m_Data.ID == ActivityId)
        {
            SetRedPoint(bIsActive);
        }
    }

    /// <summary>
    /// Shows the bubble on the main activity-menu button only. nType 0, 1 and 2 pick the bubble
    /// text.
    /// </summary>
    void ActivityTip(int nType)
    {
        if (m_Data == null)
        {
            return;
        }
        if (m_Data.ID != (int)ActivityBaseID.ActivityMenu) //main地图活动menu才有
        {
            return;
        }

        m_QiPao.SetActive(true);
        // The scene-change hide is subscribed before the text is chosen. An nType outside 0–2
        // therefore leaves the bubble visible with its previous text until a scene change or a
        // click hides it.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SceneChange, HideActivityTip);
        switch (nType)
        {
            case 0:
                // 日常
                m_QiPaoLabel.text = StrDictionary.GetClientDictionaryString(1662298);
                break;
            case 1:
                // 限时
                m_QiPaoLabel.text = StrDictionary.GetClientDictionaryString(1662299);
                break;
            case 2:
                // 节日
                m_QiPaoLabel.text = StrDictionary.GetClientDictionaryString(1662300);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Unsubscribes itself first, which makes the scene-change subscription one-shot;
    /// ItemBtnOnClick also calls it while the bubble is showing.
    /// </summary>
    void HideActivityTip()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SceneChange, HideActivityTip);
        if (m_QiPao != null)
        {
            m_QiPao.SetActive(false);
        }
    }

    /// <summary>
    /// Only for the main activity-menu item: shows m_NewIcon if any activity record outside the
    /// menu type, with a FunctionBaseID other than -1, points at a function record whose MFId is in
    /// 400–799, has both IsShowNewIcon and IsActivity set, and has that mission flag on. Needs
    /// m_Data set, which InitItem does before calling it.
    /// </summary>
    void CheckIsShowNewIcon()
    {
        if (m_Data.ID == (int)Shark.ActivityBaseID.ActivityMenu) //main地图活动menu才有
        {
            bool Show = false;
            List<Shark.FB_ActivityBase> ListData = FB_ActivityBaseProvider.Instance.ListData;
            for (int i = 0; i < ListData.Count; i++)
            {
                if (ListData[i].ActivityType != (int)Shark.ActivityBaseID.ActivityMenu && ListData[i].FunctionBaseID != -1)
                {
                    Shark.FB_FunctionBase activityRedPoint = FB_FunctionBaseProvider.Instance.GetDataById(ListData[i].FunctionBaseID);
                    if (activityRedPoint == null)
                    {
                        // A FunctionBaseID with no function record is logged and skipped; the scan
                        // goes on.
                        LogModule.ErrorLog("activityBase表id: " + ListData[i].ID + " 裏的functionbaseid配置有誤", new object[0]);
                    }
                    else if (activityRedPoint.MFId >= 400 && activityRedPoint.MFId <= 799 && activityRedPoint.IsShowNewIcon == true && activityRedPoint.IsActivity == true && GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((Shark.EMissionFlagId)activityRedPoint.MFId) == true)
                    {
                        Show = true;
                        break;
                    }
                }
            }

            m_NewIcon.SetActive(Show);
        }
    }

    /// <summary>
    /// Binds a record to the button at slot nIndex. It recycles the old effect if the id changed,
    /// sets the icon, name sprite and object name, stores the seconds left in m_fResidueTime, turns
    /// them into a Time.time deadline, formats the label and places the button. An expired or
    /// invalid activity calls TimeOut and returns early, which skips the label and position update.
    /// </summary>
    public void InitItem(Shark.FB_ActivityBase vData, int nIndex, bool bIsPreview = false)
    {
        // While GameManager.IsDownLoadFirstZip is true, the DorveraShiYuanHun record is ignored
        // and nothing on the button changes.
        if (vData.ID == (int)ActivityBaseID.DorveraShiYuanHun && GameManager.gameManager.IsDownLoadFirstZip)
        {
            return;
        }

        // Preview can only be switched on here; a later call with false keeps an earlier true.
        if (!IsPreview)
        {
            IsPreview = bIsPreview;
        }

        // The first binding just records the id. A change of id removes the old effect group and
        // makes SetRender gather renderers again.
        if (m_lastDataId < 0)
        {
            m_lastDataId = vData.ID;
        }
        else if (m_lastDataId != vData.ID)
        {
            RecyleBtnEffect(m_lastDataId);
            m_lastDataId = vData.ID;
            vRenders = null;
        }

        Index = nIndex;
        IsActiveTime = true;
        m_Data = vData;
        // The icon and the name sprite both come from the record through UIManager.SetMainUIIcon.
        UIManager.SetMainUIIcon(m_ActivityIcon, vData.MenuIcon, 0);
        UIManager.SetMainUIIcon(m_ActivityIconName, vData.MenuIconName, 0);
        m_TimeLimit.gameObject.SetActive(true);
        gameObject.name = vData.BtnName;
        // CurServerTime is in milliseconds; multiplying by 10000 gives DateTime ticks.
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Records whose type is not the menu type take their end from the first entry of the
        // end-time list, as a time of day.
        if (m_Data.ActivityType != (int)Shark.ActivityBaseID.ActivityMenu)
        {
            m_EffectRoot.SetActive(false);

            // Only the last four digits count, read as HHMM: 1830 gives 18:30 today. An hour over
            // 23 or a minute over 59 makes the DateTime constructor throw.
            int zeroEndTime = vData.GetEndTimeList(0) % 10000;
            DateTime dtTimeOut = new DateTime(dt.Year, dt.Month, dt.Day, zeroEndTime / 100, zeroEndTime % 100, 0);
            if (dtTimeOut.Ticks < dt.Ticks)
            {
                // Already past today: time out at once, leaving the deadline, the label and the
                // position untouched.
                TimeOut();
                return;
            }
            else
            {
                // Example: at 17:00 with an end of 18:30 this stores 5400 s.
                m_fResidueTime = (dtTimeOut - dt).TotalSeconds;
            }
        }
        else
        {
            // Clicked activities are in CacheActivityIds, because ItemBtnOnClick adds them there,
            // so their highlight effect stays off.
            if (GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(m_Data.ID))
            {
                m_EffectRoot.SetActive(false);
            }
            else
            {
                m_EffectRoot.SetActive(true);
            }

            ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
            // The main activity-menu button has no countdown: the timer and effect are hidden,
            // IsActiveTime is turned off, and the dot and new-icon badge are evaluated at once.
            if (m_Data.ID == (int)Shark.ActivityBaseID.ActivityMenu)
            {
                gameObject.name = "ActivityBtn";
                m_TimeLimit.gameObject.SetActive(false);
                m_EffectRoot.SetActive(false);
                m_fResidueTime = 0;
                IsActiveTime = false;
                bool hasRed = CheckRedPoing_Activity() || CheckActivityBtnAvatarRed();
                SetRedPoint(hasRed);
                CheckIsShowNewIcon();
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ChangeJobBase)//activeid=1009转职
            {
                gameObject.name = "ZhuanZhiBtn";
                m_TimeLimit.gameObject.SetActive(false);
                m_EffectRoot.SetActive(false);
                m_fResidueTime = 0;
                IsActiveTime = false;
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.SpriteExpCritical)
            {
                // Rebuilding the end from Year through Second keeps the configured end but drops
                // any fraction of a second.
                DateTime EndTime = new DateTime(serverCfg.PetExpCriticalEndTime.Year, serverCfg.PetExpCriticalEndTime.Month, serverCfg.PetExpCriticalEndTime.Day, serverCfg.PetExpCriticalEndTime.Hour, serverCfg.PetExpCriticalEndTime.Minute, serverCfg.PetExpCriticalEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_ZQBJ_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.NewYearGift)//新年福礼
            {
                // Counts down to the next server midnight: at 22:15:00 that is 6300 s.
                DateTime dtTomorrow = dt.AddDays(1);
                DateTime dtTimeOut = new DateTime(dtTomorrow.Year, dtTomorrow.Month, dtTomorrow.Day, 0, 0, 0);
                m_fResidueTime = (dtTimeOut - dt).TotalSeconds;
                m_ActivityIcon.spriteName = null;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_ZSYG_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ExpAdd) //双倍时间
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ExpAdd);
            }
            else if (m_Data.ID == (int)ActivityBaseID.XYSaoHua)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.XYSaoHua);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_XYSH_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ReCharge)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ReCharge);
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.RankActivityBase)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.RankActivityBase);
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.FireWork)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.FireWork);
                // The fireworks entry also enables a rotation tween on its icon.
                m_ActivityIcon.gameObject.GetComponent<TweenRotation>().enabled = true;
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.TreasurePlace) //去探宝获得奖励
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.TreasurePlace);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_JCHD_01");    //精彩活动写死
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.World_CupAndEuro) //足欧杯
            {
                // The timer label is hidden, but a deadline is still tracked, so TimeOut fires
                // when it passes.
                m_TimeLimit.gameObject.SetActive(false);
                DateTime EndTime = new DateTime(serverCfg.WorldCupEndTime.Year, serverCfg.WorldCupEndTime.Month, serverCfg.WorldCupEndTime.Day, serverCfg.WorldCupEndTime.Hour, serverCfg.WorldCupEndTime.Minute, serverCfg.WorldCupEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.Marry) //姻缘
            {
                Shark.FB_MarrySceneInfo hunlibao = FB_MarrySceneInfoProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.HunLiId);
                if (hunlibao == null)
                {
                    TimeOut();
                    return;
                }
                // The HunLi EndTime is HHMMSS of today: 203000 gives 20:30:00. A missing record or
                // an end already past times the button out.
                DateTime EndTime = new DateTime(dt.Year, dt.Month, dt.Day, hunlibao.EndTime / 10000, (hunlibao.EndTime / 100) % 100, hunlibao.EndTime % 100);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.DailyRecharge)
            {
                TimeSpan Rev = serverCfg.DailyRechargeEnd - dt;
                m_fResidueTime = Rev.TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_MRLC_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.MergeActivity) //合服活动
            {
                // Uses the latest of the merge-related end times; see GetMergeActivityTime.
                m_fResidueTime = GetMergeActivityTime();
                SetEffectIcon("WSUIEffect/WS_UI_tbani_HFHD_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.LevelSealRewardEnter)
            {
                m_fResidueTime = GetRemainTime((int)Shark.ActivityBaseID.LevelSealRewardEnter);
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.Vip) //VIP特权
            {
                // VIP behaves like the menu button: no countdown, no effect, and the dot off.
                m_TimeLimit.gameObject.SetActive(false);
                m_EffectRoot.SetActive(false);
                m_fResidueTime = 0;
                IsActiveTime = false;
                SetRedPoint(false);
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.LimitSpecialDiscount) //限时特惠
            {
                gameObject.name = "LimitSpecialDiscount";
                m_fResidueTime = GetLimitSpecialDiscountTime();
                SetEffectIcon("WSUIEffect/WS_UI_tbani_XSTH_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACXianGouLiBaoBase)
            {
                m_fResidueTime = GetRemainTime((int)Shark.ActivityBaseID.ACXianGouLiBaoBase);
                // Several branches also set the red dot straight away from their checker, so the
                // dot is right before the first deferred check.
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckPurchaseAndRestitutRed();
                SetRedPoint(isCanBuy);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_0YG_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACDorveraKunDuoBaoBase)
            {
                // GetDorveraKunDuoBaoTime returns -1 when there is no data or the end has passed.
                // The deadline then sits one second before now, so the first countdown tick calls
                // TimeOut.
                m_fResidueTime = GetDorveraKunDuoBaoTime();
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckQKZBRedPoint();
                SetRedPoint(isCanBuy);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_QKDB_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACDorveraShiZhiYuanBase)
            {
                // Counts down to the next server midnight, like NewYearGift.
                DateTime dtTomorrow = dt.AddDays(1);
                DateTime dtTimeOut = new DateTime(dtTomorrow.Year, dtTomorrow.Month, dtTomorrow.Day, 0, 0, 0);
                m_fResidueTime = (dtTimeOut - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_DJBC_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACTaiGuBase)
            {
                // TaiGuRelicEndTime is a millisecond count like CurServerTime; an end already past
                // times out at once.
                DateTime endTime = new DateTime(GameManager.gameManager.PlayerDataPool.TaiGuRelicEndTime * 10000);
                m_fResidueTime = (endTime - dt).TotalSeconds;
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
                SetEffectIcon("WSUIEffect/WS_UI_tbani_TGYB_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACCardHuntBaseID)
            {
                DateTime EndTime = new DateTime(serverCfg.CardTreasureHuntEndTime.Year, serverCfg.CardTreasureHuntEndTime.Month, serverCfg.CardTreasureHuntEndTime.Day, serverCfg.CardTreasureHuntEndTime.Hour, serverCfg.CardTreasureHuntEndTime.Minute, serverCfg.CardTreasureHuntEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_TLXB_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.ACJuBao_CardRankBase)
            {
                DateTime EndTime = new DateTime(serverCfg.CardRankActivityContinueTime.Year, serverCfg.CardRankActivityContinueTime.Month, serverCfg.CardRankActivityContinueTime.Day, serverCfg.CardRankActivityContinueTime.Hour, serverCfg.CardRankActivityContinueTime.Minute, serverCfg.CardRankActivityContinueTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_TLPH_01");
            }
            else if (m_Data.ID == (int)Shark.ActivityBaseID.MarryPerfectLover)
            {
                DateTime EndTime = new DateTime(serverCfg.MarryPerfectLoverEnd.Year, serverCfg.MarryPerfectLoverEnd.Month, serverCfg.MarryPerfectLoverEnd.Day, serverCfg.MarryPerfectLoverEnd.Hour, serverCfg.MarryPerfectLoverEnd.Minute, serverCfg.MarryPerfectLoverEnd.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_WMQR_01");
            }
            else if (m_Data.ID == GameManager.gameManager.ServerCfg.ActivityTreasureHuntId)
            {
                DateTime EndTime = new DateTime(serverCfg.ActivityTreasureHuntEnd.Year, serverCfg.ActivityTreasureHuntEnd.Month, serverCfg.ActivityTreasureHuntEnd.Day, serverCfg.ActivityTreasureHuntEnd.Hour, serverCfg.ActivityTreasureHuntEnd.Minute, serverCfg.ActivityTreasureHuntEnd.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                SetEffectIcon("WSUIEffect/WS_UI_tbani_YJTB_01");
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACChickenBase)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ACChickenBase);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_XJKP_01");
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACSheepBase)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ACSheepBase);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_XYXY_01");    //薪岩小羊
            }
            else if (m_Data.ID==GameManager.gameManager.ServerCfg.AcRedBagId)
            {
                m_fResidueTime = GetRemainTime(m_Data.ID);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_TCHF_01");
            }
            else if (m_Data.ID == (int)ActivityBaseID.ChristmasWish)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ChristmasWish);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_CJHL_01");
            }
            else if (m_Data.ID == GameManager.gameManager.ServerCfg.AcWGQiBaoBaseId)
            {
                m_fResidueTime = GetRemainTime(m_Data.ID);
                SetEffectIcon("WSUIEffect/WS_UI_tbani_WGQB_01");
            }
            else if (m_Data.ID == (int)ActivityBaseID.ZhuTianSaoLeiActBaseId)
            {
                DateTime EndTime = new DateTime(serverCfg.ZhuTianBaoLunEndTime.Year, serverCfg.ZhuTianBaoLunEndTime.Month, serverCfg.ZhuTianBaoLunEndTime.Day, serverCfg.ZhuTianBaoLunEndTime.Hour, serverCfg.ZhuTianBaoLunEndTime.Minute, serverCfg.ZhuTianBaoLunEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
            }
            else if (m_Data.ID == (int)ActivityBaseID.LuckyRollNew)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.LuckyRollNew);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckLuckyRollNewRed();
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID == (int)ActivityBaseID.IapGiftActivityId)
            {
                DateTime EndTime = new DateTime(serverCfg.IapGiftEndTime.Year, serverCfg.IapGiftEndTime.Month, serverCfg.IapGiftEndTime.Day, serverCfg.IapGiftEndTime.Hour, serverCfg.IapGiftEndTime.Minute, serverCfg.IapGiftEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACRechargeBase)//7天循环充值活动
            {
                // Counts down to seven days after midnight of the server-open date; TotalDays ×
                // 86400 equals TotalSeconds. Example: two and a half days after that midnight, 4.5
                // days remain, which is 388800 s.
                DateTime dtConfig = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                int number = 7;
                dtConfig = dtConfig.AddDays(number);

                DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                TimeSpan dit = dtConfig - now;
                m_fResidueTime = dit.TotalDays * 24 * 60 * 60;
            }
            else if (m_Data.ID == (int)ActivityBaseID.QiYuanBaoGeId)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.QiYuanBaoGeId);
            }
            else if (m_Data.ID == (int)ActivityBaseID.TreasureHuntNew)  //中古锦囊
            {
                m_fResidueTime = (serverCfg.TreasureHuntEndTime - dt).TotalSeconds;
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.JuBaoPenBase || m_Data.ID == (int)ActivityBaseID.JuBaoPenNewBase) //聚宝盆
            {
                // Both JuBaoPen ids count down to the JuBaoPenBase end time.
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.JuBaoPenBase);
            }
            else if (m_Data.ID == (int)ActivityBaseID.BlackCardBase)
            {
                ServerConfig ServerConfig1 = GameManager.gameManager.ServerCfg;
                DateTime Now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                // Only while the menu is open: the ticket window is tried first, then the bonus
                // window, and the deadline is the end of whichever window contains now.
                if (m_IsOpen)
                {
                    if (Now >= ServerConfig1.BlackCardTicketStartTime && Now < ServerConfig1.BlackCardTicketEndTime)
                    {
                        TimeSpan timeSpan = ServerConfig1.BlackCardTicketEndTime - Now;
                        m_fResidueTime = timeSpan.TotalDays * 24 * 60 * 60;
                    }
                    else if (Now >= ServerConfig1.BlackCardBonusStartTime && Now < ServerConfig1.BlackCardBonusEndTime)
                    {
                        TimeSpan timeSpan = ServerConfig1.BlackCardBonusEndTime - Now;
                        m_fResidueTime = timeSpan.TotalDays * 24 * 60 * 60;
                    }
                }
                SetRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckBlackCard());

            }
            else if (m_Data.ID == (int)ActivityBaseID.ACPrayBaseId)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ACPrayBaseId);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckActivityPrayRedPoint();
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACEggBaseId)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ACEggBaseId);
            }
            else if (m_Data.ID == 3105)
            {
                m_fResidueTime = GetRemainTime(3105);
            }
            else if (m_Data.ID >= (int)ActivityBaseID.DirectBuySt && m_Data.ID <= (int)ActivityBaseID.DirectBuyEd)
            {
                m_fResidueTime = GetRemainTime(m_Data.ID);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckActivityDaZhiGouRedPointByBaseId(m_Data.ID);
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID >= (int)ActivityBaseID.MergeRankSt && m_Data.ID <= (int)ActivityBaseID.MergeRankEd)
            {
                m_fResidueTime = GetRemainTime(m_Data.ID);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckMergeRankRedPointByBaseId(m_Data.ID);
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID >= (int)Shark.ActivityBaseID.NewRechargeSt && m_Data.ID <= (int)Shark.ActivityBaseID.NewRechargeEd)
            {
                m_fResidueTime = GetRemainTime(m_Data.ID);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.NewRechRedPoint(m_Data.ID);
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACXiuLuoBase)
            {
                // ActivityUtils.GetResidueTime takes a numeric key, 21, 22, 23, 25 or 26 in these
                // branches. A negative result means the window is over and times the button out.
                m_fResidueTime = ActivityUtils.GetResidueTime(21);
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACDeYunBase)
            {
                m_fResidueTime = ActivityUtils.GetResidueTime(22);
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.ACJinBiBase)
            {
                m_fResidueTime = ActivityUtils.GetResidueTime(23);
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.DJFFActivity)
            {
                m_fResidueTime = ActivityUtils.GetResidueTime(25);
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.HJTZActivity)
            {
                m_fResidueTime = ActivityUtils.GetResidueTime(26);
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.JuBaoFreeLottery)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.JuBaoFreeLottery);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.JuBaoRedPoint();
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID == (int)ActivityBaseID.JuBaoRichLottery)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.JuBaoRichLottery);
                bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.JuBaoRedPoint();
                SetRedPoint(isCanBuy);
            }
            else if (m_Data.ID == (int)ActivityBaseID.BaiWanJiJieBase)
            {
                // Counts down to 23:59:59 today, but only while the configured end is still ahead:
                // at 10:00:00 that is 50399 s.
                DateTime BaiWanJiJieEndTime = GameManager.gameManager.ServerCfg.BaiWanJiJieEndTime;
                DateTime Cur = new DateTime(dt.Year, dt.Month, dt.Day);
                Cur = Cur.AddDays(1);
                DateTime EndTime = Cur.AddSeconds(-1);
                if (BaiWanJiJieEndTime > dt)
                {
                    m_fResidueTime = (EndTime - dt).TotalSeconds;
                }
                bool isShow = GameManager.gameManager.UpAndRedPointManager.BaiWanJiJieRedPoint();
                SetRedPoint(isShow);

            }
            else if (m_Data.ID == (int)ActivityBaseID.BaiWanJiJieBase2)
            {
                DateTime BaiWanJiJieEndTime = GameManager.gameManager.ServerCfg.BaiWanJiJieEndTime2;
                DateTime Cur = new DateTime(dt.Year, dt.Month, dt.Day);
                Cur = Cur.AddDays(1);
                DateTime EndTime = Cur.AddSeconds(-1);
                if (BaiWanJiJieEndTime > dt)
                {
                    m_fResidueTime = (EndTime - dt).TotalSeconds;
                }
                bool isShow = GameManager.gameManager.UpAndRedPointManager.BaiWanJiJieRedPoint2();
                SetRedPoint(isShow);
            }
            // This if starts a new chain. ZaDan is tested for every id, and so are Apple and, for
            // every id that is not Apple, the ChongJi, NewIap, StarCraft and drop-menu branches
            // after it, even when an earlier branch has already matched.
            if (m_Data.ID == (int)ActivityBaseID.ActivityZaDan)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ActivityZaDan);
                bool isShow = GameManager.gameManager.UpAndRedPointManager.CheckActivityZaDanRedPoint();
                SetRedPoint(isShow);
            }
            if (m_Data.ID == (int)ActivityBaseID.ActivityApple)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.ActivityApple);
                bool isShow = GameManager.gameManager.UpAndRedPointManager.CheckActivityAppleRedPoint();
                SetRedPoint(isShow);
            }else if(m_Data.ID == (int)ActivityBaseID.ChongJiActivity)
            {
                // Without a ChongJi config, no deadline is set here.
                if (serverCfg.ChongJiActivity != null)
                {
                    m_fResidueTime = GetRemainTime((int)ActivityBaseID.ChongJiActivity);
                    bool isShow = GameManager.gameManager.UpAndRedPointManager.ChongJiGiftRedPoint();
                    SetRedPoint(isShow);
                }
            }else if (m_Data.ID == (int)ActivityBaseID.NewIapGiftId)
            {
                DateTime EndTime = new DateTime(serverCfg.NewIapGiftEndTime.Year, serverCfg.NewIapGiftEndTime.Month, serverCfg.NewIapGiftEndTime.Day, serverCfg.NewIapGiftEndTime.Hour, serverCfg.NewIapGiftEndTime.Minute, serverCfg.NewIapGiftEndTime.Second);
                m_fResidueTime = (EndTime - dt).TotalSeconds;
                if (m_fResidueTime < 0)
                {
                    TimeOut();
                    return;
                }
            }
            else if (m_Data.ID == (int)ActivityBaseID.StarCraftActivity)
            {
                m_fResidueTime = GetRemainTime((int)ActivityBaseID.StarCraftActivity);
                bool isShow = GameManager.gameManager.PlayerDataPool.ShenYuData.RacingRewardRedPoint();
                SetRedPoint(isShow);
            }
            else if (TopRightActivityMenuUILogic.m_DropMenuID.Contains(m_Data.ID))
            {
                // Drop-down parents get a fixed seven-day span of 604800 s, with the timer label
                // hidden.
                DateTime dtTomorrow;
                dtTomorrow = new DateTime();
                dtTomorrow = dt.AddDays(7);
                m_fResidueTime = (dtTomorrow - dt).TotalSeconds;
                m_TimeLimit.gameObject.SetActive(false);
            }
        }
        // Turns the seconds left into a Time.time deadline: 5400 s at Time.time 120 gives 5520.
        m_fResidueTime += Time.time;
        FormatTime();
        // Slot position: nIndex 3 with width 63 gives x = -189, which is also saved as OnOpen's
        // target.
        m_InitPos = new Vector3(-nIndex * COMMON_WIDTH, 0, 0);
        transform.localPosition = new Vector3(-nIndex * COMMON_WIDTH, 0f, 0f);

    }
    /// <summary>
    /// Removes the effect group created for nDataId, under its cached name or the prefix plus the
    /// id, and clears m_IsEffectIcon so the next SetEffectIcon creates a fresh effect.
    /// </summary>
    void RecyleBtnEffect(int nDataId)
    {
        string groupName = string.Empty;
        if (m_EffectIconDic.ContainsKey(nDataId))
        {
            groupName = m_EffectIconDic[nDataId];
        }
        else
        {
            groupName = EFFECTGROUPNAME + nDataId;
        }
        m_IsEffectIcon = false;
        EffectManager.Instance.RemoveByGroupName(groupName);
        ChangeEffectAlpha();
    }

    /// <summary>
    /// Replaces the static icon with an animated effect. It clears the sprite, caches the group
    /// name per id, and creates the effect under m_EffectIcon only if none exists for this binding,
    /// so rebinding the same id does not stack effects.
    /// </summary>
    void SetEffectIcon(string effectName)
    {
        m_ActivityIcon.spriteName = null;
        string groupName = string.Empty;
        if (m_EffectIconDic.ContainsKey(m_Data.ID))
        {
            groupName = m_EffectIconDic[m_Data.ID];
        }
        else
        {
            groupName = EFFECTGROUPNAME + m_Data.ID;
            m_EffectIconDic[m_Data.ID] = groupName;
        }
        if (!m_IsEffectIcon)
        {
            m_IsEffectIcon = true;
            // ChangeEffectAlpha then applies any fade already in progress to the new effect.
            EffectManager.Instance.CreateEffect(effectName, m_EffectIcon, groupName: groupName);
            ChangeEffectAlpha();
        }
    }

    /// <summary>
    /// Seconds from now to the latest of several merge-related end times, starting from a 1970
    /// baseline. An end no later than the running maximum is ignored, and the result is negative
    /// when every end has passed.
    /// </summary>
    public double GetMergeActivityTime()
    {
        DateTime EndTime = new DateTime(1970, 1, 1);
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;

        int MergeFixedActEnd = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MergeFixedActEnd);
        if (MergeFixedActEnd > 0)
        {
            // MergeFixedActEnd packs a date as YYMMDD: the part above 10000, plus 2000, is the
            // year, the next two digits are the month and the last two the day. The window ends
            // seven days after that date; a value of 0 or less skips this source.
            int MergeZeroTime = MergeFixedActEnd / 10000 + 2000;
            int MergeMonthTime = (MergeFixedActEnd / 100) % 100;
            int MergeDayTime = (MergeFixedActEnd) % 100;
            DateTime MergeDateTime = new DateTime(MergeZeroTime, MergeMonthTime, MergeDayTime).AddDays(7);
            if (EndTime < MergeDateTime)
            {
                EndTime = MergeDateTime;
            }
        }
        if (EndTime < serverCfg.MergeSignInEndTime)
        {
            EndTime = serverCfg.MergeSignInEndTime;
        }
        if (EndTime < serverCfg.MergeReChargeEndTime)
        {
            EndTime = serverCfg.MergeReChargeEndTime;
        }
        if (EndTime < serverCfg.MergeExpAddEndTime)
        {
            EndTime = serverCfg.MergeExpAddEndTime;
        }
        if (EndTime < serverCfg.XianShiQiangGouEndTime)
        {
            EndTime = serverCfg.XianShiQiangGouEndTime;
        }
        if (EndTime < serverCfg.MergeTotalRechargeEndTime)
        {
            EndTime = serverCfg.MergeTotalRechargeEndTime;
        }
        TimeSpan dis = EndTime - dt;
        return dis.TotalSeconds;
    }

    /// <summary>
    /// Scans time-limit bags of OpenType 1 for one whose open-server day contains now, and returns
    /// the seconds to the end of that day. Other types are ignored, and no match returns 0, which
    /// puts InitItem's deadline at now so the first tick times out.
    /// </summary>
    public double GetLimitSpecialDiscountTime()
    {
        List<Shark.FB_TimeLimitBag> lst = FB_TimeLimitBagProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            DateTime currTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
            if (lst[i].OpenType == 1)//开服天数
            {
                DateTime OpenTime = GameManager.gameManager.ServerCfg.ServerOpenDate;
                OpenTime = new DateTime(OpenTime.Year, OpenTime.Month, OpenTime.Day);
                // Day N starts N-1 days after midnight of the open date and lasts 24 h, so
                // OpenServerDay 3 covers the third calendar day.
                DateTime StartTime = OpenTime.AddDays(lst[i].OpenServerDay - 1);
                DateTime EndTime = StartTime.AddDays(1);
                if (currTime >= StartTime && currTime < EndTime)
                {
                    return (EndTime - currTime).TotalSeconds;
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Seconds left for the KunDuoBao activity, or -1 when there is no data or the end has passed.
    /// </summary>
    private double GetDorveraKunDuoBaoTime()
    {
        if (GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData == null)
        {
            return -1;
        }
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // ActContinueTime is used directly as DateTime ticks, without the ×10000 applied to the
        // server time.
        DateTime endContinue = new DateTime(GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.ActContinueTime);
        if (endContinue > now)
            return (endContinue - now).TotalSeconds;
        return -1;
    }

    /// <summary>
    /// Seconds from now to the given activity's end. EndTime starts at a 1970 baseline, and each
    /// block raises it to a configured end when the id matches and that end is later, so the latest
    /// matching end wins. An id that matches nothing returns a large negative value, which makes
    /// the countdown time out on its first tick.
    /// </summary>
    public double GetRemainTime(int ActivityBaseId)
    {
        DateTime EndTime = new DateTime(1970, 1, 1);
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (EndTime < serverCfg.JuBaoPenEndTime && (int)ActivityBaseID.JuBaoPenBase == ActivityBaseId)
        {
            EndTime = serverCfg.JuBaoPenEndTime;
        }
        if (EndTime < serverCfg.QiYuanBaoGeEndTime && serverCfg.QiYuanBaoGeId == ActivityBaseId)
        {
            EndTime = serverCfg.QiYuanBaoGeEndTime;
        }
        if (EndTime < serverCfg.ActivityRechargeEnd && serverCfg.RechargeActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.ActivityRechargeEnd;
        }
        if (EndTime < serverCfg.ActivityFireWorksEnd && serverCfg.FireWorkActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.ActivityFireWorksEnd;
        }
        if (EndTime < serverCfg.ActivityAllPeopleEnd && serverCfg.AllPeopleActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.ActivityAllPeopleEnd;
        }
        if (EndTime < serverCfg.ActivityRankEnd && serverCfg.RankActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.ActivityRankEnd;
        }
        if (EndTime < serverCfg.TreasurePlaceEndTime && serverCfg.JiuTianActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.TreasurePlaceEndTime;
        }
        if (EndTime < serverCfg.OneRechargeEndTime && serverCfg.OneRechargeActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.OneRechargeEndTime;
        }
        if (EndTime < serverCfg.OneConsumeEndTime && serverCfg.OneConsumeActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.OneConsumeEndTime;
        }
        if (EndTime < serverCfg.TotalRechargeEndTime && serverCfg.TotalRechargeActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.TotalRechargeEndTime;
        }
        if (EndTime < serverCfg.TotalConsumeEndTime && serverCfg.TotalConsumeActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.TotalConsumeEndTime;
        }
        // TianXingBaoGe counts its end only for players at level 60 or above.
        if (EndTime < serverCfg.TianXingBaoGeEndTime && serverCfg.TianXingActivityBaseId == ActivityBaseId && GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60)
        {
            EndTime = serverCfg.TianXingBaoGeEndTime;
        }
        if (EndTime < serverCfg.XianShiQiangGouEndTime && serverCfg.XianShiActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.XianShiQiangGouEndTime;
        }
        if (EndTime < serverCfg.FestivalSignInEnd && serverCfg.SignInActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalSignInEnd;
        }
        if (EndTime < serverCfg.FestivalSignInEnd2 && serverCfg.SignInActivityBaseId2 == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalSignInEnd2;
        }
        if (EndTime < serverCfg.FestivalMonsterEnd && serverCfg.FesMonsterActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalMonsterEnd;
        }
        if (EndTime < serverCfg.FestivalDropEnd && serverCfg.FesDropActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalDropEnd;
        }
        if (EndTime < serverCfg.FestivalDropEnd2 && serverCfg.FesDropActivityBaseId2 == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalDropEnd2;
        }
        if (EndTime < serverCfg.FestivalShopEnd && serverCfg.FesShopActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalShopEnd;
        }
        if (EndTime < serverCfg.FestivalShopEnd3 && serverCfg.FesShopActivityBaseId3 == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalShopEnd3;
        }
        if (EndTime < serverCfg.FestivalDropEnd3 && serverCfg.FesDropActivityBaseId3 == ActivityBaseId)
        {
            EndTime = serverCfg.FestivalDropEnd3;
        }
        if (EndTime < serverCfg.FesCarnivalEndTime && serverCfg.FesCarnicalActBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FesCarnivalEndTime;
        }
        if (EndTime < serverCfg.SealEnd && serverCfg.SealActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.SealEnd;
        }
        if (EndTime < serverCfg.FesRandomShopEndTime && serverCfg.FesRandomShopActivityBaseId == ActivityBaseId)
        {
            EndTime = serverCfg.FesRandomShopEndTime;
        }
        if (EndTime < serverCfg.MergeExpAddEndTime && serverCfg.MergeExpAddActivityId == ActivityBaseId)
        {
            EndTime = serverCfg.MergeExpAddEndTime;
        }
        if (EndTime < serverCfg.ExpAddEndTime && serverCfg.ExpAddActivityId == ActivityBaseId)
        {
            EndTime = serverCfg.ExpAddEndTime;
        }
        if (EndTime < serverCfg.ExpAddEndTime2 && serverCfg.ExpAddActivityId2 == ActivityBaseId)
        {
            EndTime = serverCfg.ExpAddEndTime2;
        }
        if (EndTime < serverCfg.LingYuanGouEnd && (int)ActivityBaseID.ACXianGouLiBaoBase == ActivityBaseId)
        {
            EndTime = serverCfg.LingYuanGouEnd;
        }
        if (EndTime < serverCfg.LuckyRollEndTime && ActivityBaseId == serverCfg.LuckyRollABId)
        {
            EndTime = serverCfg.LuckyRollEndTime;
        }
        if (EndTime < serverCfg.ChickenLittleEndTime && serverCfg.ChickenLittleId == ActivityBaseId)
        {
            EndTime = serverCfg.ChickenLittleEndTime;
        }
        // StarWish counts one extra day past its configured end.
        if (EndTime < serverCfg.StarWishEndTime.AddDays(1) && serverCfg.StarWishId == ActivityBaseId)
        {
            EndTime = serverCfg.StarWishEndTime.AddDays(1);
        }
        if (serverCfg.AcRedBagId == ActivityBaseId && EndTime < serverCfg.AcRedBagEnd)
        {
            EndTime = serverCfg.AcRedBagEnd;
        }
        if (EndTime < serverCfg.GreetingCardEndTime.AddDays(1) && serverCfg.GreetingCardId == ActivityBaseId)
        {
            EndTime = serverCfg.GreetingCardEndTime;
        }
        if (serverCfg.AcWGQiBaoBaseId == ActivityBaseId && EndTime < serverCfg.AcWGQiBaoEndTime)
        {
            EndTime = serverCfg.AcWGQiBaoEndTime;
        }
        if (EndTime < serverCfg.BlackCardTicketEndTime && ActivityBaseId == (int)ActivityBaseID.BlackCardBase)
        {
            EndTime = serverCfg.BlackCardTicketEndTime;
        }
        if (EndTime < serverCfg.ActivityPrayEndTime && ActivityBaseId == (int)serverCfg.ActivityPrayBaseId)
        {
            EndTime = serverCfg.ActivityPrayEndTime;
        }
        if (EndTime < serverCfg.ActivityEggEndTime && ActivityBaseId == (int)serverCfg.ActivityEggBaseId)
        {
            EndTime = serverCfg.ActivityEggEndTime;
        }
        if (EndTime < (serverCfg.ActivityAppleEndTime) && ActivityBaseId == serverCfg.ActivityAppleBaseId)
        {
            EndTime = serverCfg.ActivityAppleEndTime;
        }
        // The JuBaoPen and FuDai lottery configs store their end times as DateTime ticks; a null
        // config skips its block.
        if (serverCfg.JuBaoPen != null && EndTime < new DateTime(serverCfg.JuBaoPen.EndTime) && (int)ActivityBaseID.JuBaoFreeLottery == ActivityBaseId)
        {
            EndTime = new DateTime(serverCfg.JuBaoPen.EndTime);
        }
        if (serverCfg.JuBaoFuDaiLottery != null && EndTime < new DateTime(serverCfg.JuBaoFuDaiLottery.EndTime) && (int)ActivityBaseID.JuBaoRichLottery == ActivityBaseId)
        {
            EndTime = new DateTime(serverCfg.JuBaoFuDaiLottery.EndTime);
        }
        // This block does not test ActivityBaseId. While the SupportPerson group is open, its end
        // time is a lower bound for every id passed in.
        if (ActivityTimeManager.GetOpenActivityByGroup((int)ActivityGroup.SupportPerson)) //老类型的关联活动
        {
            DateTime endTime = ActivityTimeManager.GetActivityEndTimeByGroup((int)ActivityGroup.SupportPerson);
            if (EndTime < endTime)
            {
                EndTime = endTime;
            }
        }
        // Ids in the three ranges take their end from per-player data or the new-recharge list,
        // and only when the matching config list exists.
        if (serverCfg.DirectBuyActivitys != null && ActivityBaseId >= (int)ActivityBaseID.DirectBuySt && ActivityBaseId <= (int)ActivityBaseID.DirectBuyEd)
        {
            DateTime endTime = GameManager.gameManager.PlayerDataPool.ActivityDaZhiGouData.GetActivityEndTimeByBaseId(ActivityBaseId);
            if (EndTime < endTime)
            {
                EndTime = endTime;
            }
        }
        if (serverCfg.MergeConsumeActivitys != null && ActivityBaseId >= (int)ActivityBaseID.MergeRankSt && ActivityBaseId <= (int)ActivityBaseID.MergeRankEd)
        {
            DateTime endTime = GameManager.gameManager.PlayerDataPool.MergeConsumeRankData.GetActivityEndTimeByBaseId(ActivityBaseId);
            if (EndTime < endTime)
            {
                EndTime = endTime;
            }
        }
        if (serverCfg.NewRechargeActivities != null && ActivityBaseId >= (int)Shark.ActivityBaseID.NewRechargeSt && ActivityBaseId <= (int)Shark.ActivityBaseID.NewRechargeEd)
        {
            DateTime endTime = GetNewRechargeEndTime(ActivityBaseId);
            if (EndTime < endTime)
            {
                EndTime = endTime;
            }
        }
        if (serverCfg.JianActivityBaseId == ActivityBaseId && EndTime < serverCfg.JianBaoGeEndTime)
        {
            EndTime = serverCfg.JianBaoGeEndTime;
        }
        if (serverCfg.NiuDanJiActivityBaseId == ActivityBaseId && EndTime < serverCfg.NiuDanJiEndTime)
        {
            EndTime = serverCfg.NiuDanJiEndTime;
        }
        if (serverCfg.NewRechargeActivities != null && ActivityBaseId >= (int)Shark.ActivityBaseID.NewRechargeSt && ActivityBaseId <= (int)Shark.ActivityBaseID.NewRechargeEd)
        {
            DateTime endTime = GetNewRechargeEndTime(ActivityBaseId);
            if (EndTime < endTime)
            {
                EndTime = endTime;
            }
        }
        // ChongJi assigns its end without comparing, so for that id it replaces any later value
        // found above.
        if (serverCfg.ChongJiActivity != null && ActivityBaseId == (int)ActivityBaseID.ChongJiActivity)
        {
            EndTime = new DateTime(serverCfg.ChongJiActivity.EndTime);
        }
        if(EndTime < serverCfg.NewIapGiftEndTime && ActivityBaseId == serverCfg.NewIapGiftId)
        {
            EndTime = serverCfg.NewIapGiftEndTime;
        }
        if(EndTime < serverCfg.StarCraftEndTime && ActivityBaseId == (int)ActivityBaseID.StarCraftActivity)
        {
            EndTime = serverCfg.StarCraftEndTime;
        }
        // Example: an end at 20:00 with now at 18:30 gives 5400 s.
        TimeSpan dis = EndTime - dt;
        return dis.TotalSeconds;
    }

    /// <summary>
    /// End time of the new-recharge entry with this BaseId, read as ticks. The first match wins; a
    /// missing list or no match gives the 1970 baseline.
    /// </summary>
    DateTime GetNewRechargeEndTime(int baseId)
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (serverCfg.NewRechargeActivities == null)
        {
            return new DateTime(1970, 1, 1);
        }
        for (int i = 0; i < serverCfg.NewRechargeActivities.Count; i++)
        {
            if (serverCfg.NewRechargeActivities[i].BaseId == baseId)
            {
                return new DateTime(serverCfg.NewRechargeActivities[i].EndTime);
            }
        }
        return new DateTime(1970, 1, 1);
    }

    /// <summary>
    /// Writes the time left into the label; nothing happens while the label is inactive. Over 24 h
    /// it shows whole days: 200000 s gives 2 plus Utils.Day. Over 1 h it shows hours and
    /// zero-padded minutes: 5000 s gives 1h23m. Otherwise it shows minutes and padded seconds: 125
    /// s gives 2m05s, 7 s gives 7s, and exactly 3600 s gives 60m00s.
    /// </summary>
    public void FormatTime()
    {
        if (null == TimeLimitGO || !TimeLimitGO.activeSelf)
        {
            return;
        }
        double t = m_fResidueTime - Time.time;
        if (t / 60 / 60 > 24)
        {
            // The cast applies to t before the divisions, so they are integer divisions that round
            // down.
            int day = (int)t / 60 / 60 / 24;
            // The StringBuilders come from MyStrBuilder and go back to it after ToString.
            StringBuilder sbDay = MyStrBuilder.Get();
            sbDay.Append(day);
            sbDay.Append(Utils.Day);
            string daytime = sbDay.ToString();
            MyStrBuilder.Recycle(sbDay);
            m_TimeLimit.text = daytime;
            return;
        }
        StringBuilder sb = MyStrBuilder.Get();
        if (t / 60 / 60 > 1)
        {
            // totalMinute / 60 gives the hours and totalMinute % 60 the minutes: 83 minutes gives
            // 1 and 23.
            int totalMinute = (int)t / 60;
            int minute = totalMinute / 60;
            int getM = totalMinute % 60;
            if (minute > 0)
            {
                sb.Append(minute);
                sb.Append("h");
                if (getM < 10)
                {
                    sb.Append("0");
                }
                sb.Append(getM);
                sb.Append("m");
            }
            else
            {
                sb.Append(getM);
                sb.Append("m");
            }
        }
        else
        {
            int totalSecond = (int)t;
            int mimute = totalSecond / 60;
            int getS = totalSecond % 60;
            if (mimute > 0)
            {
                sb.Append(mimute);
                sb.Append("m");
                if (getS < 10)
                {
                    sb.Append("0");
                }
                sb.Append(getS);
                sb.Append("s");
            }
            else
            {
                sb.Append(getS);
                sb.Append("s");
            }
        }
        string st = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_TimeLimit.text = st;
    }

    /// <summary>
    /// Runs when the countdown ends or when InitItem finds the activity over. Per-id side effects
    /// come first, then time-limited activities fire the reset event. Last, every button except the
    /// main menu and job-change ones either hides only its timer (ACXianGouLiBaoBase, which stays)
    /// or clears its dot and fires Event_RecyleActivityMenu with itself.
    /// </summary>
    void TimeOut()
    {
        if (m_Data == null)
        {
            return;
        }
        if (m_Data.ID == (int)ActivityBaseID.World_BossJiFen)  //积分赛
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateGuildDinnerStageCount, false);
        }
        else if (m_Data.ID == (int)ActivityBaseID.GuildGasRefining)
        {
            // Only when RunningScene is 100 are the left-panel and mini-map events fired.
            if (GameManager.gameManager.RunningScene == 100) //本帮派副本内才有
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowHideLeftMissionPanel, false);
                CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapBossScene);
            }
        }
        else if (m_Data.ID == (int)ActivityBaseID.CSQingXuan) //除暑清宣
        {
            // The puzzle-data request (ActType 0 here, 1 for JYBQ, and type 3 in both) is sent
            // only when that activity's panel is not the current UI.
            if (UI_Index.UI_CSQingXuanPanel != UIManager.Instance().m_CurUIId)
            {
                CG_SMDPuzzleData msg = new CG_SMDPuzzleData();
                msg.ActType = 0;
                msg.type = 3;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }
        else if (m_Data.ID == (int)ActivityBaseID.JYBQ) //长安保卫战
        {
            if (UI_Index.UI_JYBQPanel != UIManager.Instance().m_CurUIId)
            {
                CG_SMDPuzzleData msg = new CG_SMDPuzzleData();
                msg.ActType = 1;
                msg.type = 3;
                NetworkSystem.Instance.SendMessage(msg);
            }
        }

        // This runs after the per-id effects, whatever the id.
        if (m_Data.ActivityType == (int)EActivityType.Type_TimeLimit)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_LimitActivityTimeOutReset);
        }
        if (m_Data.ID != (int)Shark.ActivityBaseID.ActivityMenu && m_Data.ID != (int)Shark.ActivityBaseID.ChangeJobBase)
        {
            // ACXianGouLiBaoBase keeps its button and dot after timing out; only the timer label
            // goes away.
            if (m_Data.ID == (int)Shark.ActivityBaseID.ACXianGouLiBaoBase)
            {
                m_TimeLimit.gameObject.SetActive(false);
                return;
            }
            if (m_RedPoint.activeSelf)
            {
                SetRedPoint(false);
            }
            // A listener receives this component and can take it out of the menu.
            CEventManager.Instance.FireEvent<ActivityMenuItem>(EEventType.Event_RecyleActivityMenu, this);
        }
    }
    /// <summary>
    /// Click routing. Non-menu clicks are reported through SdkEvent.Dot, the bubble and highlight
    /// effect are dismissed, and items blocked in the other world stop here. Special ids then open
    /// their own UI and return, drop-down parents raise the drop-list event, and the rest, only
    /// while IsActiveTime is true, pass a level gate and dispatch on SearchType. Adding an id to
    /// CacheActivityIds keeps its highlight off in InitItem and its dot out of CanShowActRed.
    /// </summary>
    public void ItemBtnOnClick()
    {
        if (m_Data == null)
        {
            return;
        }

        if (m_Data.ID != (int)ActivityBaseID.ActivityMenu)
        {
            // The JSON carries the id, an activity_-prefixed name and the activity type, all as
            // strings.
            var actBtn = ChanConnector.GetJsonData();
            actBtn["event_type"] = "EventInAppClick";
            actBtn["ButtonID"] = "" + m_Data.ID;
            actBtn["ButtonName"] = "activity_" + m_Data.ID;
            actBtn["ButtonClass"] = "" + m_Data.ActivityType;
            SdkEvent.Dot(actBtn);
        }
        if (m_QiPao.activeSelf)
        {
            HideActivityTip();
        }
        if (m_EffectRoot.activeSelf)
        {
            m_EffectRoot.SetActive(false);
        }

        // Records without IsSupportOtherWorld are checked with Utils.IsInOtherWorld, and a true
        // result ends the click.
        if (!m_Data.IsSupportOtherWorld && m_Data.ID != (int)ActivityBaseID.ActivityMenu)
        {
            bool singleInactive = Utils.IsInOtherWorld(true, m_Data.ID);
            if (singleInactive)
            {
                return;
            }
        }

        // The menu button opens the activity list and, once it is shown, passes 1 through
        // Event_InitActivityItemList.
        if (m_Data.ID == (int)ActivityBaseID.ActivityMenu)
        {
            UIManager.ShowUI(UI_Index.UI_ActivityItemList, delegate (bool bSync, object[] vParam)
             {
                 CEventManager.Instance.FireEvent<int>(EEventType.Event_InitActivityItemList, 1);
             });
            return;
        }

        // A time-limited activity outside its window shows tip 3369 and stops.
        if (m_Data.ActivityType == (int)EActivityType.Type_TimeLimit)
        {
            if (!ActivityUtils.IsActivityTime(m_Data.ID))
            {
                MessageTipManager.ShowTips(3369);
                return;
            }
        }
        if (m_Data.ID == (int)ActivityBaseID.ChangeJobBase)
        {
            UIManager.ShowUI(UI_Index.UI_ChangeProfessionRecommend);
            return;
        }
        // Marry has no return: after opening its window, the click carries on into the drop-menu
        // or generic handling below.
        if (m_Data.ID == (int)ActivityBaseID.Marry)
        {
            UIManager.ShowUI(UI_Index.UI_XinHunDaJi, delegate (bool bSync, object[] vParam)
            {
                CEventManager.Instance.FireEvent<int>(EEventType.Event_XinHunDaJiPanelType, 2);
            });
        }
        if (m_Data.ID == (int)ActivityBaseID.Vip)
        {
            UIManager.ShowUI(UI_Index.UI_VipMainWindow, delegate (bool a, object[] b)
             {
                 CEventManager.Instance.FireEvent<GameDefine_Globe.EVIPPanelTag>(EEventType.Event_SwitchVipMainPanelTab, GameDefine_Globe.EVIPPanelTag.RechargeGiftTag);
             });
            return;
        }
        // From here on, each special id records the click in CacheActivityIds and opens its own
        // UI.
        if (m_Data.ID == (int)ActivityBaseID.ACXianGouLiBaoBase)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            UIManager.ShowUI(UI_Index.UI_LingYuan_Main);
            return;
        }
        if (m_Data.ID == (int)ActivityBaseID.ACDorveraShiZhiYuanBase)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            UIManager.ShowUI(505);
            return;
        }
        if (m_Data.ID == (int)ActivityBaseID.ACTaiGuBase)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            GameManager.gameManager.PlayerDataPool.IsShowTaiGuYiBaoRedPoint = false;
            // The TaiGu dot is cleared only when no free item remains.
            if (!GameManager.gameManager.UpAndRedPointManager.CheckTaiGuYiBaoFreeItem())
            {
                SetRedPoint(false);
            }
            UIManager.ShowUI(UI_Index.UI_TaiGuTreasureMain);
            return;
        }
        if (m_Data.ID == (int)ActivityBaseID.IapGiftActivityId)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            UIManager.ShowUI(UI_Index.UI_MemoryPurchase);
            return;
        }
        if (m_Data.ID == GameManager.gameManager.ServerCfg.ActivityTreasureHuntId)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            UIManager.AddCacheUIInfoToUI(UI_Index.UI_ActiveRebate, 1);
            UIManager.ShowUI(UI_Index.UI_ActiveRebate);
            return;
        }
        if (m_Data.ID == GameManager.gameManager.ServerCfg.AcWGQiBaoBaseId)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            CG_UpdateWanGuDataHandler.Execute();
            UIManager.ShowUI(UI_Index.UI_WanGuQiBao);
            return;
        }
        if(m_Data.ID == (int)ActivityBaseID.LuckyRollNew)
        {
            GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
            UIManager.ShowUI(UI_Index.UI_LuckyRoll);
            return;
        }
        // Drop-down parents hand this item and a Center anchor to the drop-list event instead of
        // dispatching.
        if (TopRightActivityMenuUILogic.m_DropMenuID.Contains(m_Data.ID))
        {
            TopRightActivityMenuUILogic.DropListAnchors anchor = new TopRightActivityMenuUILogic.DropListAnchors();
            anchor = TopRightActivityMenuUILogic.DropListAnchors.Center;
            CEventManager.Instance.FireEvent<ActivityMenuItem, TopRightActivityMenuUILogic.DropListAnchors>(EEventType.Event_TopRightDropListBtn, this, anchor);
        }
        else
        {
            // The generic path needs a live countdown; with IsActiveTime false nothing below runs.
            if (IsActiveTime && m_Data != null)
            {
                // Only records with IsRedPoint are remembered as clicked, once each.
                if (m_Data.IsRedPoint)
                {
                    if (!GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(m_Data.ID))
                    {
                        GameManager.gameManager.PlayerDataPool.CacheActivityIds.Add(m_Data.ID);
                    }
                }
                // Level gate: JoinLimit 50 for a level-45 player shows the tip and stops.
                if (m_Data.JoinLimit > GameManager.gameManager.PlayerDataPool.AttrData.Level)
                {
                    MessageTipManager.ShowTips(m_Data.JoinLimit + StrDictionary.GetClientDictionaryString(1662301));
                    return;
                }

                //找活动的目标
                switch (m_Data.SearchType)
                {
                    case (int)ESearchType.Type_UI:
                        switch (m_Data.UIID)
                        {

                            case UI_Index.UI_BattleSetMain:
                                UIManager.ShowUI(UI_Index.UI_BattleSetMain, OnShowSettingUI);
                                break;
                            case UI_Index.UI_InstanceMain:
                                UIManager.CloseUI(UI_Index.UI_ActivityItemList, true);
                                // The mini-map scene is set before the instance UI opens; a -1
                                // from GetPerfectGuaJiSceneId falls back to the running scene.
                                int pScenceId = MiniMapData.GetPerfectGuaJiSceneId();
                                if (pScenceId == -1)
                                {
                                    GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = GameManager.gameManager.RunningScene;
                                }
                                else
                                {
                                    GameManager.gameManager.PlayerDataPool.MiniMapData.SceneId = pScenceId;
                                }
                                UIManager.ShowUI(UI_Index.UI_InstanceMain);
                                break;
                            case UI_Index.UI_ActivityWorld:
                                // A SubUIID of -1 opens the UI plain; any other value is passed
                                // through Event_OnOpenWorldServerUI after the UI shows.
                                if (m_Data.SubUIID != -1)
                                {
                                    UIManager.ShowUI(UI_Index.UI_ActivityWorld, delegate (bool bSync, object[] vParam)
                                    {
                                        CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldServerUI, m_Data.SubUIID);
                                    });
                                }
                                else
                                {
                                    UIManager.ShowUI(UI_Index.UI_ActivityWorld);
                                }
                                break;
                            case UI_Index.UI_PandoraWindow:
                            case UI_Index.UI_GivingWindow:
                                UIManager.ShowUI(m_Data.UIID);

                                break;
                            case UI_Index.UI_BuyResWindow:
                                UIManager.ShowUI(UI_Index.UI_BuyResWindow);
                                break;
                            case UI_Index.UI_ContributionRank:
                                UIManager.ShowUI(UI_Index.UI_ContributionRank);
                                break;
                            case UI_Index.UI_ActiveRebate:
                                // Sound 22003 plays at volume 1 before opening; the NPC case plays
                                // the same sound.
                                GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
                                UIManager.AddCacheUIInfoToUI(UI_Index.UI_ActiveRebate, 1);
                                UIManager.ShowUI(m_Data.UIID);
                                break;
                            case UI_Index.UI_CrossServerDaZhiGouMain:
                            case UI_Index.UI_DailyDaZhiGouMain:
                                UIManager.ShowUI(m_Data.UIID, delegate (bool bSync, object[] vParam)
                                {
                                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenDaZhiGouUI, m_Data.ID);
                                });
                                break;
                            case UI_Index.UI_LevelSealCopySceneEnter:
                                UIManager.ShowUI(UI_Index.UI_LevelSealCopySceneEnter, delegate (bool bSync, object[] vParam)
                                 {
                                     GameObject sealEnterUIObj = UIManager.GetUIByUIInfo(UI_Index.UI_LevelSealCopySceneEnter);
                                     // The panel's logic component is obtained through
                                     // CheckAndAddComp and initialised with this record and false.
                                     LevelSealCopySceneEnterPanelLogic logic = CheckAndAddComp<LevelSealCopySceneEnterPanelLogic>(sealEnterUIObj);
                                     logic.InitEnterPanel(m_Data, false);
                                 });
                                break;
                            case UI_Index.UI_MergeRankMain:
                                UIManager.ShowUI(m_Data.UIID, delegate (bool bSync, object[] vParam)
                                {
                                    CEventManager.Instance.FireEvent<int>(EEventType.Event_OpenMergeRankUI, m_Data.ID);
                                });
                                break;
                            case UI_Index.UI_NewRechMain:
                            case UI_Index.UI_NewRechExchange:
                            case UI_Index.UI_NewRechShop:
                                // Only after the UI is shown is it registered with
                                // AddCacheUIInfoToUI and given the activity id through
                                // Event_InitNewRecharge.
                                UIManager.ShowUI(m_Data.UIID, delegate (bool bSync, object[] vParam)
                                {
                                    UIManager.AddCacheUIInfoToUI(m_Data.UIID);
                                    CEventManager.Instance.FireEvent<int>(EEventType.Event_InitNewRecharge, m_Data.ID);
                                });
                                break;
                            default:
                                UIManager.ShowUI(m_Data.UIID);
                                break;
                        }
                        break;
                    case (int)ESearchType.Type_NPC:
                        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
                        UIManager.CloseUI(UI_Index.UI_ActivityItemList, true);
                        if (m_Data.ID == (int)Shark.ActivityBaseID.DailyQuestion)//每日一题活动
                        {
                            GameManager.gameManager.PlayerDataPool.CSQingXuanData.GoToWorldBoss(true);
                        }
                        else
                        {

                            // Pathfinding to the target NPC. ChangeSenceType is 2, or 3 when the
                            // target scene is 100, and the NPC data id goes to OnSelectNPC as the
                            // callback parameter.
                            var data = new AutoSearchPoint(m_Data.TargetNpcSceneID, m_Data.TargetNpcPosX, m_Data.TargetNpcPosZ);
                            data.ChangeSenceType = 2;
                            if (m_Data.TargetNpcSceneID == 100)
                            {
                                data.ChangeSenceType = 3;
                            }
                            GameManager.gameManager.AutoSearch.BuildPath(data, true, true, 2f, OnSelectNPC, new object[] { m_Data.TargetNpcDataID });
                        }
                        break;
                    case (int)ESearchType.Type_RiChang:
                        UIManager.CloseUI(UI_Index.UI_ActivityItemList, true);
                        // Round mission: accept it when the player has none for this id, otherwise
                        // path to the existing one.
                        MissionUnit rmUnit = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
                        if (rmUnit == null)
                        {
                            GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
                        }
                        else
                        {
                            GameManager.gameManager.MissionManager.OnMissionPathSearch(rmUnit);
                        }
                        break;
                    case (int)ESearchType.Type_WeiZhenTianXia:
                        UIManager.CloseUI(UI_Index.UI_ActivityItemList, true);
                        // A MissionID of -1 does nothing; an existing round mission shows tip 8710
                        // instead of accepting again.
                        if (m_Data.MissionID != -1)
                        {
                            MissionUnit rmUnit2 = GameManager.gameManager.MissionManager.GetRoundMission(m_Data.MissionID);
                            if (rmUnit2 != null)
                            {
                                MessageTipManager.ShowTips(8710);
                            }
                            else
                            {
                                GameManager.gameManager.MissionManager.Mission_Accept(-1, null, m_Data.MissionID);
                            }
                        }
                        break;
                    case (int)ESearchType.Type_Pvp:
                        // These early returns skip the closing events below.
                        if (m_Data.UIID == UI_Index.UI_WorldServer)
                        {
                            CG_GetPvpRankData msg = new CG_GetPvpRankData();
                            NetworkSystem.Instance.SendMessage(msg);
                            return;
                        }
                        UIManager.ShowUI(m_Data.UIID);
                        break;
                    case (int)ESearchType.Type_Guild:
                        // A GuildId below 1 shows tip 2201 and stops before any guild UI or
                        // request.
                        if (GameManager.gameManager.PlayerDataPool.GuildId < 1)
                        {
                            MessageTipManager.ShowTips(2201);
                            return;
                        }
                        if (m_Data.UIID == UI_Index.UI_GuildBoss)
                        {
                            CG_GetGuildBossData msg = new CG_GetGuildBossData();
                            NetworkSystem.Instance.SendMessage(msg);
                            return;
                        }
                        else if (m_Data.UIID == UI_Index.UI_GuildBattleMain)
                        {
                            UIManager.ShowUI(UI_Index.UI_GuildBattleMain, delegate (bool bSync, object[] vParam)
                            {
                                CEventManager.Instance.FireEvent(EEventType.Event_ShowGuildBattleUI);
                            });
                        }
                        break;
                    case (int)ESearchType.Type_YunGou:
                        // YunGou opens through a server request with OptType Open instead of
                        // showing a UI directly.
                        CG_YunGou_Ask cgmsg = new CG_YunGou_Ask();
                        cgmsg.OptType = (int)EYunGouOpt.Open;
                        NetworkSystem.Instance.SendMessage(cgmsg);
                        break;
                    case (int)ESearchType.Type_JingCaiHuoDong: //精彩活动
                    case (int)ESearchType.Type_DuanWu:
                    case (int)ESearchType.Type_NationalDay:
                        UIManager.ShowUI(UI_Index.UI_ActivityWorldServer, delegate (bool bSync, object[] vParam) { });
                        break;
                    case (int)ESearchType.Type_FIFAWorldCup:    //足欧杯
                        UIManager.ShowUI(362);
                        break;
                    case (int)ESearchType.Type_Ladder: //天梯
                        // Ladder data is requested from the server with the eLadder_rank_dy type;
                        // no UI is opened here.
                        CG_LadderData tianTimeMsg = new CG_LadderData();
                        tianTimeMsg.LadderType = (int)eLadder_RankType.eLadder_rank_dy;
                        NetworkSystem.Instance.SendMessage(tianTimeMsg);
                        break;
                    case (int)ESearchType.Type_ChangeJob: //转职
                        break;
                    case (int)ESearchType.Type_TianXingBaoGe: //天星保阁
                        UIManager.ShowUI(UI_Index.UI_ActivityWorldServer, delegate (bool bSync, object[] vParam) { });
                        break;
                    case (int)ESearchType.Type_TreasurePlace: //探宝
                        UIManager.ShowUI(UI_Index.UI_ActivityWorldServer, delegate (bool bSync, object[] vParam) { });
                        break;
                    case (int)ESearchType.Type_XianShiQiangGou://限时抢购
                        UIManager.ShowUI(UI_Index.UI_ActivityWorldServer, delegate (bool bSync, object[] vParam) { });
                        break;
                    case (int)ESearchType.Type_Chiji: //迟暮活动
                        UIManager.ShowUI(UI_Index.UI_Chiji);
                        break;
                }
                // The closing events run for every dispatched search type except the early returns
                // above.
                if (m_Data.ActivityType == (int)EActivityType.Type_TimeLimit)
                {
                    CEventManager.Instance.FireEvent<int>(EEventType.Event_LimitActivityClose, m_Data.ID);
                }
                // Event_UpdateTopRightMenu fires after any dispatched click.
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
            }
        }
    }
    /// <summary>
    /// Callback from BuildPath: vParams[0] is the NPC data id boxed as int, and the character is
    /// selected only if it is found in the scene.
    /// </summary>
    void OnSelectNPC(object[] vParams)
    {
        int roleBaseId = (int)vParams[0];
        Obj_Character character = ObjManager.Instance.FindObjCharacterInSceneByRoleBaseId(roleBaseId);
        if (character != null)
        {

            ObjManager.Instance.MainPlayer.OnSelectTarget(character);
        }
    }

    /// <summary>
    /// Show callback for the battle-settings UI; it fires Event_GotoCombatSetPanel with a null
    /// argument.
    /// </summary>
    void OnShowSettingUI(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_GotoCombatSetPanel, null);
    }

    /// <summary>
    /// Plays the unlock animation. It is skipped with no data, when the function record has
    /// IsShowTips or IsShowUI set, and for the job-change button. The icon and effect move under
    /// the first-open tween, the name and the normal tween parent are hidden, and
    /// FirstOpenTweenOver restores them when the scale finishes.
    /// </summary>
    public void PlayFirstOpenTween()
    {
        if (m_Data == null)
        {
            return;
        }
        Shark.FB_FunctionBase OpenLevelBase = FB_FunctionBaseProvider.Instance.GetDataById(m_Data.FunctionBaseID);
        if (OpenLevelBase != null)
        {
            if (OpenLevelBase.IsShowTips || OpenLevelBase.IsShowUI)
            {
                return;
            }
        }
        if (m_Data.ID == (int)ActivityBaseID.ChangeJobBase)
        {
            return;
        }
        m_EffectIcon.transform.parent = m_FirstOpenTween.transform;
        m_ActivityIcon.transform.parent = m_FirstOpenTween.transform;
        m_ActivityIconName.gameObject.SetActive(false);
        m_FirstOpenTween.ResetToBeginning();
        m_FirstOpenTween.PlayForward();
        m_Tween.gameObject.SetActive(false);
        m_FirstOpenTween.SetOnFinished(FirstOpenTweenOver);
        // The unlock effect is created on this object in its own group, at sorting 3000.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_GNKQ_01", gameObject, groupName: "WS_UI_GNKQ_01", sorting: 3000);
    }
    /// <summary>
    /// Moves the icon and effect back under m_Tween and shows them, with the name, again.
    /// </summary>
    void FirstOpenTweenOver()
    {

        m_EffectIcon.transform.parent = m_Tween.transform;
        m_ActivityIcon.transform.parent = m_Tween.transform;
        m_Tween.gameObject.SetActive(true);
        m_ActivityIconName.gameObject.SetActive(true);
    }


    /// <summary>
    /// Collapse: fades this object from 1 to 0 and slides it 60 units right over 0.1 s, and marks
    /// the effect fade as closing.
    /// </summary>
    public void OnClose()
    {
        m_IsOpen = false;
        bChangeEffectAlpha = true;
        m_TweemAlpha.from = 1;
        m_TweemAlpha.to = 0;
        m_TweemAlpha.duration = 0.1f;
        m_TweemAlpha.PlayForward();
        Vector3 pos = transform.localPosition;
        // The 60-unit offset matches the one OnOpen slides back from.
        Vector3 toPos = new Vector3(pos.x + 60, pos.y, pos.z);
        m_TweenPosition.from = pos;
        m_TweenPosition.to = toPos;
        m_TweenPosition.duration = 0.1f;
        m_TweenPosition.ResetToBeginning();
        m_TweenPosition.PlayForward();
        ChangeEffectAlpha();
    }
    /// <summary>
    /// Expand: slides back from 60 units right to m_InitPos and replays the open child's tweens
    /// after a stagger delay, so the buttons appear one after another.
    /// </summary>
    public void OnOpen()
    {
        m_IsOpen = true;
        bChangeEffectAlpha = true;
        m_TweenPosition.from = m_InitPos + new Vector3(60, 0, 0);
        m_TweenPosition.to = m_InitPos;
        m_TweenPosition.duration = 0.1f;
        m_TweenPosition.ResetToBeginning();
        m_TweenPosition.PlayForward();
        // With from and to both 1, the reversed alpha tween keeps this object fully opaque while
        // the open child animates.
        m_TweemAlpha.from = 1;
        m_TweemAlpha.to = 1;
        m_TweemAlpha.PlayReverse();
        int intex = Index;
        if (intex <= 0)
        {
            intex = 0;
        }
        // Stagger is 0.01 s plus 0.07 s per slot, so index 3 waits 0.22 s; negative indices count
        // as 0.
        float delay = 0.01f + intex * 0.07f;
        m_OpenTweenPos.delay = delay;
        m_OpenTweenAlpha.delay = delay;
        m_OpenTweenScale.delay = delay;
        m_OpenTweenPos.ResetToBeginning();
        m_OpenTweenPos.PlayForward();
        m_OpenTweenAlpha.ResetToBeginning();
        m_OpenTweenAlpha.PlayForward();
        m_OpenTweenScale.ResetToBeginning();
        m_OpenTweenScale.PlayForward();
        m_TweemAlpha.ResetToBeginning();
        m_TweenPosition.ResetToBeginning();
        ChangeEffectAlpha();
    }
    /// <summary>
    /// Event handler: schedules ExeCheckAllRedPoint 0.5 s ahead instead of running it. Another
    /// event inside that gap pushes it back again, so bursts collapse into one check.
    /// </summary>
    void CheckAllRedPoint()
    {
        m_fTimeCheck = Time.time + m_fTimeCheckGap;
    }
    /// <summary>
    /// Re-evaluates the dot: SetNormalRedPoint runs first, then the specific ids below overwrite
    /// its result in order.
    /// </summary>
    void ExeCheckAllRedPoint()
    {
        if (m_Data == null)
        {
            return;
        }
        SetNormalRedPoint(m_Data.ID);
        if (TopRightActivityMenuUILogic.m_DropMenuID.Contains(m_Data.ID))
        {
            // For drop-down parents the children decide, through SetDropRedPoint.
            SetDropRedPoint(m_Data);
        }
        if (m_Data.ID == (int)Shark.ActivityBaseID.ACPrayBaseId)
        {
            bool isCanBuy = GameManager.gameManager.UpAndRedPointManager.CheckActivityPrayRedPoint();
            SetRedPoint(isCanBuy);
        }
        if (m_Data.ID == (int)Shark.ActivityBaseID.XinWuDuiHuan)
        {
            SetRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckXinWuDuiHuanShop());
        }
        if (m_Data.ID == (int)Shark.ActivityBaseID.TreasureHunt)
        {
            SetRedPoint(GameManager.gameManager.PlayerDataPool.TreasureActivityData.CanShowTreasureActivityRedPoint());
        }
        if (m_Data.ID == (int)Shark.ActivityBaseID.JuBaoPenBase || m_Data.ID == (int)Shark.ActivityBaseID.JuBaoPenNewBase)
        {
            SetRedPoint(GameManager.gameManager.UpAndRedPointManager.CheckJuBaoPen());
        }
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        // Array.Find returns the first element equal to the bound id, or 0 when none is, so the
        // dot is recomputed when the id is one of these configured ids and is not 0.
        if (Array.Find(
            new int[]
            {
                serverCfg.OneRechargeActivityBaseId,serverCfg.OneConsumeActivityBaseId,
                serverCfg.TotalRechargeActivityBaseId, serverCfg.TotalConsumeActivityBaseId,
                serverCfg.ActivityTreasureHuntId, serverCfg.AcRedBagId,
                serverCfg.StarWishId, serverCfg.GreetingCardId, serverCfg.AcWGQiBaoBaseId,
            }, (int activityBaseId) => { return activityBaseId == m_Data.ID; }) != 0)
        {
            SetRedPoint(GetRedPointByActivityBaseId(m_Data.ID));

        }
    }

    /// <summary>
    /// True if any mission data value from Expert_Activity_Begin_ID to Expert_Activity_End_ID has
    /// non-zero last two decimal digits: 1203 counts, 1200 does not.
    /// </summary>
    bool FindRedPoint()
    {
        bool hasRed = false;
        for (int i = (int)EMissionDataId.Expert_Activity_Begin_ID; i <= (int)EMissionDataId.Expert_Activity_End_ID; ++i)
        {
            int dataValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i);
            if (dataValue % 100 != 0)
            {
                hasRed = true;
                break;
            }
        }
        return hasRed;
    }
    /// <summary>
    /// Dot for the main activity-menu button: true at the first category (daily, time-limited or
    /// festival) whose list passes CanShowActRed, otherwise from the eternal-treasure reward, the
    /// activity-point gifts or the exp-ball check.
    /// </summary>
    bool CheckRedPoing_Activity()
    {
        List<Shark.FB_ActivityType> lst = FB_ActivityTypeProvider.Instance.ListData;
        bool isShow = false;
        for (int i = 0; i < lst.Count; i++)
        {
            Shark.FB_ActivityType item = lst[i];
            switch (item.Id)
            {
                case (int)EActivityType.Type_Daily:
                    // FBTools.GetListInt copies the record's id list into a List<int> for
                    // CanShowActRed.
                    isShow = CanShowActRed(hotfix.FB.FBTools.GetListInt(item.GetActiveIDList, item.ActiveIDListLength), (int)EActivityType.Type_Daily);
                    break;
                case (int)EActivityType.Type_Festival:
                    isShow = CanShowActRed(hotfix.FB.FBTools.GetListInt(item.GetActiveIDList, item.ActiveIDListLength), (int)EActivityType.Type_Festival);
                    break;
                case (int)EActivityType.Type_TimeLimit:
                    isShow = CanShowActRed(hotfix.FB.FBTools.GetListInt(item.GetActiveIDList, item.ActiveIDListLength), (int)EActivityType.Type_TimeLimit);
                    break;
                default:
                    break;
            }
            if (isShow)
            {
                return true;
            }
        }
        // These checks run only when no category reported a dot.
        if (EternalTreasureUILogic.IsCanReward())
        {
            return true;
        }
        if (CheckGiftRed())
        {
            return true;
        }
        if (GameManager.gameManager.PlayerDataPool.FindExpBallData.CheckFindExpBall(true, false))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Activity-point chests. When the stamp is still current per CheckRefreshTime and the points
    /// are non-zero, stages 1–5 report a dot when the points reach their RewardPoint and that
    /// stage's mission data has 00 as its last two digits.
    /// </summary>
    bool CheckGiftRed()
    {
        int giftInfo = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointRecord);
        // ActivePointRecord packs a refresh stamp above 1000 and the points below it: 4567123
        // gives stamp 4567 and 123 points.
        int refreshTime = giftInfo / 1000;
        int recordRreTime = TimeCheckHelp.CheckRefreshTime(refreshTime, ERefreshType.Day);
        if (recordRreTime == refreshTime)
        {
            float point = giftInfo % 1000;
            if (point == 0)
            {
                return false;
            }
            else
            {
                List<Shark.FB_ActivityPoint> pointList = FB_ActivityPointProvider.Instance.ListData;
                for (int i = 0; i < pointList.Count; i++)
                {
                    Shark.FB_ActivityPoint item = pointList[i];
                    switch (item.ID)
                    {
                        case 1:
                            if (point >= item.RewardPoint && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointStage1) % 100 == 0))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (point >= item.RewardPoint && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointStage2) % 100 == 0))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (point >= item.RewardPoint && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointStage3) % 100 == 0))
                            {
                                return true;
                            }
                            break;
                        case 4:
                            if (point >= item.RewardPoint && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointStage4) % 100 == 0))
                            {
                                return true;
                            }
                            break;
                        case 5:
                            if (point >= item.RewardPoint && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ActivePointStage5) % 100 == 0))
                            {
                                return true;
                            }
                            break;
                        default:
                            break;
                    }

                }
            }
        }
        return false;
    }
    /// <summary>
    /// Dot from the activity avatar: it can level up or unlock.
    /// </summary>
    bool CheckActivityBtnAvatarRed()
    {
        return GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CanLevelUp()
           || GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CanUnLock();
    }

    /// <summary>
    /// True at the first list id other than -1 whose record has IsRedPoint set and the given
    /// category, passes the open-day and insert checks, passes the three-day check if it is a fixed
    /// activity, is not already clicked, passes ActivityCanShow and can be joined.
    /// </summary>
    bool CanShowActRed(List<int> vIdList, int nType)
    {
        for (int i = 0; i < vIdList.Count; i++)
        {
            if (vIdList[i] != -1)
            {
                Shark.FB_ActivityBase itemData = FB_ActivityBaseProvider.Instance.GetDataById(vIdList[i]);
                if (itemData != null && itemData.IsRedPoint && itemData.ActivityType == nType && ActivityUtils.CanJoinAfterSomeDayOpen(vIdList[i]) && ActivityUtils.CanInsertActivity(itemData))
                {
                    // Fixed server-opened activities are skipped when SeverOpenedThreeDay returns
                    // false; its two out values are not read here.
                    if (ActivityUtils.SeverOpenedFixedAct(itemData))
                    {
                        int Three;
                        int more;
                        if (!ActivityUtils.SeverOpenedThreeDay(out Three, out more))
                        {
                            continue;
                        }
                    }
                    // Clicked activities are in CacheActivityIds and never light this dot again.
                    if (!GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(itemData.ID))
                    {
                        if (ActivityCanShow(itemData))
                        {
                            if (ActivityUtils.CanJoinActivity(itemData, true))
                            {
                                return true;
                            }
                        }
                    }

                }
            }
        }
        return false;
    }

    /// <summary>
    /// Visibility by ShowType: Level compares the player level and Advanced compares the realm
    /// advanced id, each against ShowLevel. Any other ShowType returns false.
    /// </summary>
    public bool ActivityCanShow(Shark.FB_ActivityBase vData)
    {
        bool isCanJoin = false;
        switch (vData.ShowType)
        {
            case (int)EActivityShowType.Level:  //ShowType = 0等级
                isCanJoin = GameManager.gameManager.PlayerDataPool.AttrData.Level >= vData.ShowLevel;
                break;
            case (int)EActivityShowType.Advanced: //ShowType = 1进阶
                isCanJoin = GameManager.gameManager.PlayerDataPool.RealmData.AdvancedData.ID >= vData.ShowLevel;
                break;
        }
        return isCanJoin;
    }

}
