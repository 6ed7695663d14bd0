/*
 * Drives a pop-up window whose right-hand tab column lists time-limited activities, showing only
 * those whose configured window contains the current server time. GetTabBtns finds the containers,
 * binds UI objects and button handlers from the AttributeList, requests rank data, and toggles
 * each tab by its window. It then runs Start, which restores a cached tab or selects the first
 * open one in GetActivity's priority order. Every selection ends in SetActiveContentTab, which
 * shows the page through SetPanel, records m_currentTabIndex and caches it in UIManager. The four
 * recharge and consume tabs share one page type and are told apart by
 * PlayerDataPool.RechargeAndConsume (101–104).
 */
using Shark;
using Games;
using DataCenter;
using Games.LogicObj;
using UnityEngine;
using System.Collections.Generic;
using System;
using GamePool;
using Games.GlobeDefine;

/// <summary>
/// Button clicks and CEventManager events both lead into the Switch* methods. Most button handlers
/// skip the switch when their tab is already current. The event handlers go through SwitchTab,
/// which has no such check.
/// </summary>
public class XianYuMainPanel : PopUIControl
{
    private bool m_bIsFirstLoad = true;
    private GameObject RightTabBtns;  //ページのボウタンコンテナ
    private ReChargeActLogic m_RechargePanel;
    private GameObject m_panelContainer;
    private UIGrid m_Grid;
    private GameObject m_RechargeGiftTag;
    private GameObject m_OneRechargeTag;
    private GameObject m_OneConsumeTag;
    private GameObject m_TotalRechargeTag;
    private GameObject m_TotalConsumeTag;
    private GameObject m_TianXingBaoGeTag;
    private GameObject m_RechargeGiftRedPoint;
    /// <summary>
    /// Holds the last tab passed to SetActiveContentTab and is InvalidTab until then. Start picks a
    /// default only while it is still InvalidTab, and the click handlers compare against it so that
    /// a repeated click on the shown tab does nothing.
    /// </summary>
    private GameDefine_Globe.EXianYuPanelTag m_currentTabIndex = GameDefine_Globe.EXianYuPanelTag.InvalidTab;
    private GameObject m_OneRechargeRedPoint;
    private GameObject m_OneConsumeRedPoint;
    private GameObject m_TotalRechargeRedPoint;
    private GameObject m_TotalConsumeRedPoint;
    private GameObject m_RechargeAndConsumePanel;
    private GameObject m_TianXingBaoGePanel;

    private GameObject m_XianShiQiangGouTag;
    private XianShiQiangGouPanel m_XianShiQiangGouPanel;

    private GameObject m_TreasurePlacePanel;
    private GameObject m_TreasurePlaceTag;
    private GameObject m_TreasurePlaceRedPoint;
    private GameObject m_LuckyRollTag;
    private GameObject m_RollMissionTag;
    private GameObject m_LuckyRollRedPoint;
    private GameObject m_RollMissionRedPoint;
    private GameObject m_StarGrainShopTag;
    private GameObject m_StarGrainShopRedPoint;

    private FestivalSignInLogic m_FestivalSignInPanel;
    private FestivalSignInLogicCopy m_FestivalSignInPanel2;
    private GameObject m_FestivalSignInTag;
    private GameObject m_FestivalSignInTag2;
    private GameObject m_FestivalSignInRedPoint;
    private GameObject m_FestivalSignInRedPoint2;
    private FestivalMonster m_FestivalMonsterPanel;
    private GameObject m_FestivalMonsterTag;
    private GameObject m_FestivalMonsterRedPoint;
    private FestivalDropLogic m_FestivalDropPanel;
    private FestivalDropLogicCopy m_FestivalDropPanel2;
    private FestivalDropLogicCopy2 m_FestivalDropPanel3;
    private GameObject m_FestivalDropTag;
    private GameObject m_FestivalDropTag2;
    private GameObject m_FestivalDropTag3;
    private GameObject m_FestivalDropRedPoint;

    /// <summary>
    /// All three shop fields hold the same FestivalShopLogic type. InitPage tells them apart only
    /// through the arguments it passes to InitShop.
    /// </summary>
    private FestivalShopLogic m_FestivalShopPanel;
    private FestivalShopLogic m_FestivalShopPanel2;
    private FestivalShopLogic m_FestivalShopPanel3;

    private bool[] m_lstTodayBuyFlags = new bool[8];
    private LuckyRollLogic m_LuckyRollPanel;
    private RollMissionLogic m_RollMissionPanel;   
    private StarGrainShopLogic m_StarGrainShopPanel;

    private GameObject m_FestivalShopTag;
    private GameObject m_FestivalShopTag2;
    private GameObject m_FestivalShopTag3;
    private GameObject m_FestivalShopRedPoint;
    private GameObject m_FestivalShopRedPoint2;
    private RandomShopLogic m_RandomShopPanel;
    private GameObject m_RandomShopTag;
    private GameObject m_RandomShopRedPoint;
    private Fescarnical m_CarnicalPanel;
    private GameObject m_CarnicalTag;
    private GameObject m_CarnicalRedPoint;
    private ExpAddActLogic m_ExpAddActPanel;
    private ExpAddActLogicCopy m_ExpAddActPanel2;
    private GameObject m_ExpAddActTag;
    private GameObject m_ExpAddActTag2;
    private GameObject m_ExpAddActRedPoint;
    /// <summary>
    /// IsCanYuanBaoInvest uses this as both divisor and modulus to split an invest row ID into a
    /// group and a bit index. For example, ID 305 gives group 3 and index 5.
    /// </summary>
    const int YuanBaoInvestOpen = 100;
    const int YuanBaoInvestEnd = 350;
    GameObject m_CurTabObj = null;
    private bool m_bLoading=false; // 正在读取 
    /// <summary>
    /// Shortcut that reads the player data pool's activity time manager on every access instead of
    /// caching it. Only IsOpenStarGrainShop uses it here.
    /// </summary>
    private ActivityTimeManager ActivityTimeManager
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ActivityTimeManager;
		}
	}
	protected override int SubPanelBaseId 
    {
        get { return (int)ViewIDDefine.View_XianYuRootPanel1600; }
    }
    /// <summary>
    /// Setup sequence for the panel, and its order matters. InitInspector must run before
    /// CheckActivityState because that method toggles the tag objects InitInspector binds. Start
    /// comes last so it chooses among tabs whose visibility is already settled.
    /// </summary>
    protected override void GetTabBtns()
    {
        // Both paths are relative to this object and must match the prefab hierarchy.
        // Transform.Find returns null when a path is absent.
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Scroll View/RightTabBtns");

        InitInspector();

        m_bLoading = false;
        // The rank request only sends a message. Nothing here waits for the reply before tabs are
        // shown or selected.
        GetActivityRankData();

        CheckActivityState();
        Start();
    }

    /// <summary>
    /// Pairs each tab index with an uncalled checker delegate from UpAndRedPointManager.
    /// FestivalMonster, the three drop tabs, RandomShop, both exp tabs and XianShiQiangGou get no
    /// checker here. The uint values are the same EXianYuPanelTag members that InitPage and
    /// SetPanel receive, so a new tab needs its own line here if it should show a red point.
    /// </summary>
    protected override void InitRedPointFunc()
    {
    	//充值送礼
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.RechargeTag, GameManager.gameManager.UpAndRedPointManager.CheckActivityReCharge);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.OneRechargeTag, GameManager.gameManager.UpAndRedPointManager.CheckOneRechargeRedPoint);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.OneConsumeTag, GameManager.gameManager.UpAndRedPointManager.CheckOneConsumeRedPoint);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag, GameManager.gameManager.UpAndRedPointManager.CheckTotalRechargeRedPoint);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag, GameManager.gameManager.UpAndRedPointManager.CheckTotalConsumeRedPoint);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag, GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2, GameManager.gameManager.UpAndRedPointManager.CheckFestivalSignIn2);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.CarnicalTag, GameManager.gameManager.UpAndRedPointManager.CheckFescarnical);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag, GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2, GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop2);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3, GameManager.gameManager.UpAndRedPointManager.CheckFestivalShop3);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag, GameManager.gameManager.UpAndRedPointManager.CheckTreasurePlace);

        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.LuckyRollTag, GameManager.gameManager.UpAndRedPointManager.CheckLuckyRoll);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.RollMissionTag, GameManager.gameManager.UpAndRedPointManager.CheckRollMission);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag, GameManager.gameManager.UpAndRedPointManager.CheckStarGrain);
        SetPageRedPoint((uint)GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag, GameManager.gameManager.UpAndRedPointManager.CheckTianXingBaoGe);

	}

    /// <summary>
    /// Twelve global subscriptions, mirrored one for one in UnRegisterEvent with the same handlers.
    /// Editing one list without the other leaves a handler subscribed after teardown. Several
    /// events reuse click handlers, so an event switches tabs just as a click would, sound
    /// included. Event_SwitchKuangHuan maps to the random shop and Event_SwicthDuanWu to the first
    /// sign-in tab.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckXianYuTag, CheckActivityState_2);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenShop, SwitchShop);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenShop3, SwitchShop3);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenDrop3, SwitchDrop3);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwicthTreasurePlacePanel, SwicthTreasurePlacePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchXianShiQiangGou, SwitchXianShiQiangGouOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchTianXingBaoGe, SwitchTianXingBaoGeOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchJingCaiHuoDong, SwitchJingCaiHuoDong);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchKuangHuan, SwicthRandomShopPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwicthDuanWu, SwicthDuanWuPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenLuckyRoll, SwitchLuckyRoll);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckXianYuTag, CheckActivityState_2);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenShop, SwitchShop);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenShop3, SwitchShop3);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenDrop3, SwitchDrop3);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwicthTreasurePlacePanel, SwicthTreasurePlacePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchXianShiQiangGou, SwitchXianShiQiangGouOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchTianXingBaoGe, SwitchTianXingBaoGeOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchJingCaiHuoDong, SwitchJingCaiHuoDong);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchKuangHuan, SwicthRandomShopPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwicthDuanWu, SwicthDuanWuPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenLuckyRoll, SwitchLuckyRoll);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }


    /// <summary>
    /// 实例化所有的Inspector
    /// </summary>
    void InitInspector()
    {
        // Every field below is read by position from the AttributeList lists. The prefab's lists
        // must therefore be ordered to match EClientXianYuDepth and EClientXianYuUIBtnDepth. A
        // list shorter than an enum value throws ArgumentOutOfRangeException, while a reordered
        // list silently binds the wrong object.
        AttributeList attrib = this.transform.GetComponent<AttributeList>();
        List<GameObject> list = attrib.m_lstGameObj;
        RightTabBtns = list[(int)EClientXianYuDepth.Bip001_00];
        m_panelContainer = list[(int)EClientXianYuDepth.Bip001_05];
        // The grid is the only entry fetched as a component. It is repositioned after every
        // visibility change in CheckActivityState and SetActiveContentTab.
        m_Grid = list[(int)EClientXianYuDepth.Bip001_06].GetComponent<UIGrid>();
        m_RechargeGiftTag = list[(int)EClientXianYuDepth.Bip001_07];
        m_OneRechargeTag = list[(int)EClientXianYuDepth.Bip001_11];
        m_OneConsumeTag = list[(int)EClientXianYuDepth.Bip001_12];
        m_TotalRechargeTag = list[(int)EClientXianYuDepth.Bip001_13];
        m_TotalConsumeTag = list[(int)EClientXianYuDepth.Bip001_14];
        m_TianXingBaoGeTag = list[(int)EClientXianYuDepth.Bip001_15];
        m_RechargeGiftRedPoint = list[(int)EClientXianYuDepth.Bip001_17];
        m_OneRechargeRedPoint = list[(int)EClientXianYuDepth.Bip001_18];
        m_OneConsumeRedPoint = list[(int)EClientXianYuDepth.Bip001_19];
        m_TotalRechargeRedPoint = list[(int)EClientXianYuDepth.Bip001_20];
        m_TotalConsumeRedPoint = list[(int)EClientXianYuDepth.Bip001_21];
        // The recharge-and-consume, TianXingBaoGe and treasure pages are kept as plain GameObjects
        // rather than logic components. CloseAllPanel therefore hides them with SetActive.
        m_RechargeAndConsumePanel = list[(int)EClientXianYuDepth.Bip001_22];
        m_TianXingBaoGePanel = list[(int)EClientXianYuDepth.Bip001_23];
        m_XianShiQiangGouTag = list[(int)EClientXianYuDepth.Bip001_24];
        m_TreasurePlacePanel = list[(int)EClientXianYuDepth.Bip001_26];
        m_TreasurePlaceTag = list[(int)EClientXianYuDepth.Bip001_27];
        m_TreasurePlaceRedPoint = list[(int)EClientXianYuDepth.Bip001_28];
        m_FestivalSignInTag = list[(int)EClientXianYuDepth.Bip001_30];
        m_FestivalSignInTag2 = list[(int)EClientXianYuDepth.Bip001_51];
        m_FestivalSignInRedPoint = list[(int)EClientXianYuDepth.Bip001_31];
        m_FestivalSignInRedPoint2 = list[(int)EClientXianYuDepth.Bip001_52];
        m_FestivalMonsterTag = list[(int)EClientXianYuDepth.Bip001_33];
        m_FestivalMonsterRedPoint = list[(int)EClientXianYuDepth.Bip001_34];
        m_FestivalDropTag = list[(int)EClientXianYuDepth.Bip001_36];
        m_FestivalDropTag2 = list[(int)EClientXianYuDepth.Bip001_58];
        // Each copy activity has its own tag object, so CheckActivityState can show any
        // combination of the original and its copies at once.
        m_FestivalDropTag3= list[(int)EClientXianYuDepth.Bip001_65];
        m_FestivalDropRedPoint = list[(int)EClientXianYuDepth.Bip001_37];
        m_FestivalShopTag = list[(int)EClientXianYuDepth.Bip001_39];
        m_FestivalShopTag2 = list[(int)EClientXianYuDepth.Bip001_55];
        m_FestivalShopTag3 = list[(int)EClientXianYuDepth.Bip001_66];
        m_FestivalShopRedPoint = list[(int)EClientXianYuDepth.Bip001_40];
        m_FestivalShopRedPoint2 = list[(int)EClientXianYuDepth.Bip001_57];
        m_RandomShopTag = list[(int)EClientXianYuDepth.Bip001_42];
        m_RandomShopRedPoint = list[(int)EClientXianYuDepth.Bip001_43];
        m_CarnicalTag = list[(int)EClientXianYuDepth.Bip001_45];
        m_CarnicalRedPoint = list[(int)EClientXianYuDepth.Bip001_46];
        m_ExpAddActTag = list[(int)EClientXianYuDepth.Bip001_48];
        m_ExpAddActTag2 = list[(int)EClientXianYuDepth.Bip001_54];
        m_ExpAddActRedPoint = list[(int)EClientXianYuDepth.Bip001_49];
        m_LuckyRollTag = list[(int)EClientXianYuDepth.Bip001_59];
        m_LuckyRollRedPoint = list[(int)EClientXianYuDepth.Bip001_60];
        m_RollMissionTag = list[(int)EClientXianYuDepth.Bip001_61];
        m_RollMissionRedPoint = list[(int)EClientXianYuDepth.Bip001_62];
        m_StarGrainShopTag = list[(int)EClientXianYuDepth.Bip001_63];
        m_StarGrainShopRedPoint = list[(int)EClientXianYuDepth.Bip001_64];

        // UIButton.onClick is NGUI's list of EventDelegate, and each Add appends to it.
        // InitInspector must run only once per instance, or each click fires its handler once per
        // run.
        List<UIButton> btnlist = attrib.m_lstUIButton;
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalSignInBtn].onClick.Add(new EventDelegate(SwitchFestivalSignIn));
        btnlist[(int)EClientXianYuUIBtnDepth.OneRechargeBtn].onClick.Add(new EventDelegate(SwitchOneRecharge));
        btnlist[(int)EClientXianYuUIBtnDepth.OneConsumeBtn].onClick.Add(new EventDelegate(SwitchOneConsume));
        btnlist[(int)EClientXianYuUIBtnDepth.TotalRechargeBtn].onClick.Add(new EventDelegate(SwitchTotalRecharge));
        btnlist[(int)EClientXianYuUIBtnDepth.TotalConsumeBtn].onClick.Add(new EventDelegate(SwitchTotalConsume));
        btnlist[(int)EClientXianYuUIBtnDepth.RechargeReturnBtn].onClick.Add(new EventDelegate(SwitchRechargeTag));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalMonsterBtn].onClick.Add(new EventDelegate(SwitchFestivalMonsterTag));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalShopBtn].onClick.Add(new EventDelegate(SwitchFestivalShopTag));
    
        btnlist[(int)EClientXianYuUIBtnDepth.XianShiQiangGouBtn].onClick.Add(new EventDelegate(SwitchXianShiQiangGou));
       
        btnlist[(int)EClientXianYuUIBtnDepth.TianXingBaoGeBtn].onClick.Add(new EventDelegate(SwitchTianXingBaoGe));

        btnlist[(int)EClientXianYuUIBtnDepth.TreasurePlaceTag].onClick.Add(new EventDelegate(SwitchTreasurePlace));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalDropBtn].onClick.Add(new EventDelegate(SwitchFestivalDropTag));
        // The RandomShop, Carnical and ExpAddAct buttons go through SwitchTab, which has no
        // current-tab guard. Clicking one of them while it is shown re-runs SetActiveContentTab
        // and replays the click sound.
        btnlist[(int)EClientXianYuUIBtnDepth.RandomShopBtn].onClick.Add(new EventDelegate(SwicthRandomShopPanel));
        btnlist[(int)EClientXianYuUIBtnDepth.CarnicalBtn].onClick.Add(new EventDelegate(SwicthCarnical));
        btnlist[(int)EClientXianYuUIBtnDepth.ExpAddActBtn].onClick.Add(new EventDelegate(SwitchExpAddAct));
        btnlist[(int)EClientXianYuUIBtnDepth.ClosePageBtn].onClick.Add(new EventDelegate(OnClickClose));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalSignInBtn2].onClick.Add(new EventDelegate(SwitchFestivalSignIn2));
        btnlist[(int)EClientXianYuUIBtnDepth.ExpAddActBtn2].onClick.Add(new EventDelegate(SwitchExpAddAct2));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalShopBtn2].onClick.Add(new EventDelegate(SwitchFestivalShopTag2));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalDropBtn2].onClick.Add(new EventDelegate(SwitchFestivalDropTag2));
        btnlist[(int)EClientXianYuUIBtnDepth.LuckyRollTag].onClick.Add(new EventDelegate(SwitchLuckyRoll));
        btnlist[(int)EClientXianYuUIBtnDepth.RollMissionTag].onClick.Add(new EventDelegate(SwitchRollMission));
        btnlist[(int)EClientXianYuUIBtnDepth.StarGrainShopTag].onClick.Add(new EventDelegate(SwitchStarGrainShop));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalShopBtn3].onClick.Add(new EventDelegate(SwitchFestivalShopTag3));
        btnlist[(int)EClientXianYuUIBtnDepth.FestivalDropBtn3].onClick.Add(new EventDelegate(SwitchFestivalDropTag3));
    }
    /// <summary>
    /// Chooses the first tab shown. A positive cached index wins and goes through SwitchTab, with
    /// its click sound, without checking that its activity is still open. Otherwise, if no tab has
    /// been chosen yet, the highest-priority open activity from GetActivity is selected without
    /// sound. If the cache is zero or negative and nothing is open, no tab is selected.
    /// </summary>
    void Start()
    {
        int tabIndex = UIManager.GetCacheUIInfo();
        if (tabIndex > 0)
        {
            // The cached int is cast straight back to the enum. A value with no case in
            // SetActiveContentTab skips SetPanel, but it is still recorded as current and cached
            // again.
            SwitchTab((GameDefine_Globe.EXianYuPanelTag)tabIndex);
        }
        else
        {
            if (m_currentTabIndex == GameDefine_Globe.EXianYuPanelTag.InvalidTab)
            {
                GameDefine_Globe.EXianYuPanelTag firstActivity = GetActivity();
                if (firstActivity != GameDefine_Globe.EXianYuPanelTag.InvalidTab)
                {
                    SetActiveContentTab(firstActivity);
                }
            }
        }
    }

    /// <summary>
    /// Attaches the logic component for the page whose GameObject the base class passes in. Each
    /// case follows the same order: obtain the component through CheckAndAddComp, call ProcessInit,
    /// register it with AddCompentList, then call page.InitControl(go). A null page returns before
    /// anything is attached. An index without a case does nothing, so a new tab needs a case here
    /// or its page gets no logic.
    /// </summary>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (page == null)
        {
            return;
        }
        switch (nIndex)
        {
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag):
                {
                    m_FestivalSignInPanel = CheckAndAddComp<FestivalSignInLogic>(go);
                    m_FestivalSignInPanel.ProcessInit();
                    AddCompentList(m_FestivalSignInPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.OneRechargeTag):
                {
                    // The four recharge and consume pages share RechargeAndConsumePanel. The mode
                    // is written to PlayerDataPool before ProcessInit runs: 101 for single
                    // recharge, 102 for single consume, 103 for total recharge and 104 for total
                    // consume. The same numbers are the FB_RechargeAndConsumeBase row IDs that
                    // CheckActivityState reads for the tag captions, and SetActiveContentTab
                    // writes them again on every switch.
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 101;
                    RechargeAndConsumePanel rechargeAndConsumePanel = CheckAndAddComp<RechargeAndConsumePanel>(go);
                    rechargeAndConsumePanel.ProcessInit();
                    AddCompentList(rechargeAndConsumePanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.OneConsumeTag):
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 102;
                    RechargeAndConsumePanel rechargeAndConsumePanel = CheckAndAddComp<RechargeAndConsumePanel>(go);
                    rechargeAndConsumePanel.ProcessInit();
                    AddCompentList(rechargeAndConsumePanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag):
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 103;
                    RechargeAndConsumePanel rechargeAndConsumePanel = CheckAndAddComp<RechargeAndConsumePanel>(go);
                    rechargeAndConsumePanel.ProcessInit();
                    AddCompentList(rechargeAndConsumePanel);
                    page.InitControl(go);

                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag):
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 104;
                    RechargeAndConsumePanel rechargeAndConsumePanel = CheckAndAddComp<RechargeAndConsumePanel>(go);
                    rechargeAndConsumePanel.ProcessInit();
                    AddCompentList(rechargeAndConsumePanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.RechargeTag):
                {
                    // Only the recharge gift page is stored in m_RechargePanel. The four
                    // recharge/consume pages above are kept only in locals and the component list.
                    m_RechargePanel = CheckAndAddComp<ReChargeActLogic>(go);
                    m_RechargePanel.ProcessInit();
                    AddCompentList(m_RechargePanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalMonsterTag):
                {
                    m_FestivalMonsterPanel = CheckAndAddComp<FestivalMonster>(go);
                    m_FestivalMonsterPanel.ProcessInit();
                    AddCompentList(m_FestivalMonsterPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag):
                {
                    m_FestivalShopPanel = CheckAndAddComp<FestivalShopLogic>(go);
                    m_FestivalShopPanel.ProcessInit();
                    // The three shop tabs differ only in what they pass to InitShop: trigger type,
                    // mission-data ID, the ServerCfg start and end times, and the matching shop
                    // info in PlayerDataPool. The start and end are the same fields that
                    // IsOpenFestivalShop reads, so the tab's visibility and the shop's own window
                    // come from one source.
                    m_FestivalShopPanel.InitShop(ETriggerActivityype.ETriggerActivityype_FestivalShop, EMissionDataId.HardCode1_FestivalShopInfo_ED, GameManager.gameManager.ServerCfg.FestivalShopStart, GameManager.gameManager.ServerCfg.FestivalShopEnd, GameManager.gameManager.PlayerDataPool.FestivalShopInfo);
                    AddCompentList(m_FestivalShopPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag):
                {
                    m_XianShiQiangGouPanel = CheckAndAddComp<XianShiQiangGouPanel>(go);
                    m_XianShiQiangGouPanel.ProcessInit();
                    AddCompentList(m_XianShiQiangGouPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag):
                {
                    // The TianXingBaoGe and TreasurePlaceLogic components are held only in locals
                    // here. This class reaches those pages later through the GameObject fields
                    // bound in InitInspector.
                    TianXingBaoGe m_TianXingBaoGe = CheckAndAddComp<TianXingBaoGe>(go);
                    m_TianXingBaoGe.ProcessInit();
                    AddCompentList(m_TianXingBaoGe);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag):
                {
                    TreasurePlaceLogic TreasurePlacePanel = CheckAndAddComp<TreasurePlaceLogic>(go);
                    TreasurePlacePanel.ProcessInit();
                    AddCompentList(TreasurePlacePanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalDropTag):
                {
                    m_FestivalDropPanel = CheckAndAddComp<FestivalDropLogic>(go);
                    m_FestivalDropPanel.ProcessInit();
                    AddCompentList(m_FestivalDropPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.RandomShopTag):
                {
                    m_RandomShopPanel = CheckAndAddComp<RandomShopLogic>(go);
                    m_RandomShopPanel.ProcessInit();
                    AddCompentList(m_RandomShopPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.CarnicalTag):
                {
                    m_CarnicalPanel = CheckAndAddComp<Fescarnical>(go);
                    m_CarnicalPanel.ProcessInit();
                    AddCompentList(m_CarnicalPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.ExpAddActTag):
                {
                    m_ExpAddActPanel = CheckAndAddComp<ExpAddActLogic>(go);
                    m_ExpAddActPanel.ProcessInit();
                    AddCompentList(m_ExpAddActPanel);
                    page.InitControl(go);
                
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2):
                {
                    m_FestivalSignInPanel2 = CheckAndAddComp<FestivalSignInLogicCopy>(go);
                    m_FestivalSignInPanel2.ProcessInit();
                    AddCompentList(m_FestivalSignInPanel2);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.ExpAddActTag2):
                {
                    m_ExpAddActPanel2 = CheckAndAddComp<ExpAddActLogicCopy>(go);
                    m_ExpAddActPanel2.ProcessInit();
                    AddCompentList(m_ExpAddActPanel2);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2):
                {
                    m_FestivalShopPanel2 = CheckAndAddComp<FestivalShopLogic>(go);
                    m_FestivalShopPanel2.ProcessInit();
                    // The second shop uses the FestivalShopCopy trigger and the *2 window fields,
                    // which are the same ones IsOpenFestivalShop2 checks. A third copy follows
                    // this pattern with its own *3 fields.
                    m_FestivalShopPanel2.InitShop(ETriggerActivityype.FestivalShopCopy, EMissionDataId.FestivalShopCopy_Info_ED, GameManager.gameManager.ServerCfg.FestivalShopStart2, GameManager.gameManager.ServerCfg.FestivalShopEnd2, GameManager.gameManager.PlayerDataPool.FestivalShopInfo2);
                    AddCompentList(m_FestivalShopPanel2);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3):
                {
                    m_FestivalShopPanel3 = CheckAndAddComp<FestivalShopLogic>(go);
                    m_FestivalShopPanel3.ProcessInit();
                    m_FestivalShopPanel3.InitShop(ETriggerActivityype.FestivalShopCopy2, EMissionDataId.FestivalShopCopy_Info_ED2, GameManager.gameManager.ServerCfg.FestivalShopStart3, GameManager.gameManager.ServerCfg.FestivalShopEnd3, GameManager.gameManager.PlayerDataPool.FestivalShopInfo3);
                    AddCompentList(m_FestivalShopPanel3);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalDropTag2):
                {
                    m_FestivalDropPanel2 = CheckAndAddComp<FestivalDropLogicCopy>(go);
                    m_FestivalDropPanel2.ProcessInit();
                    AddCompentList(m_FestivalDropPanel2);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3):
                {
                    m_FestivalDropPanel3 = CheckAndAddComp<FestivalDropLogicCopy2>(go);
                    m_FestivalDropPanel3.ProcessInit();
                    AddCompentList(m_FestivalDropPanel3);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.LuckyRollTag):
                {
                    m_LuckyRollPanel = CheckAndAddComp<LuckyRollLogic>(go);
                    m_LuckyRollPanel.ProcessInit();
                    AddCompentList(m_LuckyRollPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.RollMissionTag):
                {
                    m_RollMissionPanel = CheckAndAddComp<RollMissionLogic>(go);
                    m_RollMissionPanel.ProcessInit();
                    AddCompentList(m_RollMissionPanel);
                    page.InitControl(go);
                }
                break;
            case ((int)GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag):
                {
                    m_StarGrainShopPanel = CheckAndAddComp<StarGrainShopLogic>(go);
                    m_StarGrainShopPanel.ProcessInit();
                    AddCompentList(m_StarGrainShopPanel);
                    page.InitControl(go);
                }
                break;
            default:
                {}
                break;
        }
    }

    #region 活动 

    /// <summary>
    /// Sends a time-limited activity query for the level-up activity ID. It runs at setup and again
    /// inside every CheckRedPoint, so each red-point refresh also sends one network message.
    /// </summary>
    public void GetActivityRankData()
    {
        CG_TimeLimitActivity_Ask info = new CG_TimeLimitActivity_Ask();
        info.TimeLimitActivityId = (int)ETimeLimitActivityID.TimeLimitActivityID_LevelUp;
        NetworkSystem.Instance.SendMessage(info);
    }

	/// <summary>
	/// Returns the first open activity in a fixed priority order. The order is: both sign-ins,
	/// single recharge, single consume, total recharge, total consume, recharge gift, monster, the
	/// three shops, XianShiQiangGou, TianXingBaoGe, treasure, the three drops, random shop,
	/// carnival, both exp tabs, lucky roll and star-grain shop. It returns InvalidTab when none is
	/// open, and RollMissionTag is not in the chain. For example, if only FestivalShop2 and
	/// Carnical are open, the result is FestivalShopTag2. Reordering changes the default tab in
	/// Start and CheckActivityState_2.
	/// </summary>
	public GameDefine_Globe.EXianYuPanelTag GetActivity()
    {
        if (IsOpenSignIn())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag;
        }
        else if (IsOpenSignIn2())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2;
        }
        else if (IsOpenOneRecharge())
        {
            return GameDefine_Globe.EXianYuPanelTag.OneRechargeTag;
        }
        else if (IsOpenOneConsume())
        {
            return GameDefine_Globe.EXianYuPanelTag.OneConsumeTag;
        }
        else if (IsOpenTotalRecharge())
        {
            return GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag;
        }
        else if (IsOpenTotalConsume())
        {
            return GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag;
        }
        else if (IsOpenActivityReCharge())
        {
            return GameDefine_Globe.EXianYuPanelTag.RechargeTag;
        }
        else if (IsOpenFestivalMonster())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalMonsterTag;
        }
        else if (IsOpenFestivalShop())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalShopTag;
        }
        else if (IsOpenFestivalShop2())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2;
        }
        else if (IsOpenFestivalShop3())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3;
        }
        else if (IsOpenXianShiQiangGou())
        {
            return GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag;
        }
        else if (IsTianXingBaoGe())
        {
            return GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag;
        }
        else if (IsOpenTreasurePlace())
        {
            return GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag;
        }
        else if (IsOpenFestivalDrop())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalDropTag;
        }
        else if (IsOpenFestivalDrop2())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalDropTag2;
        }
        else if (IsOpenFestivalDrop3())
        {
            return GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3;
        }
        else if (IsOpenRandomShop())
        {
            return GameDefine_Globe.EXianYuPanelTag.RandomShopTag;
        }
        else if (IsOpenCarnical())
        {
            return GameDefine_Globe.EXianYuPanelTag.CarnicalTag;
        }
        else if (IsOpenExpAddAct())
        {
            return GameDefine_Globe.EXianYuPanelTag.ExpAddActTag;
        }
        else if (IsOpenExpAddAct2())
        {
            return GameDefine_Globe.EXianYuPanelTag.ExpAddActTag2;
        }
        else if (IsOpenLuckyRoll())
        {
            return GameDefine_Globe.EXianYuPanelTag.LuckyRollTag;
        }
        else if (IsOpenStarGrainShop())
        {
            return GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag;
        }
        else
        {
            return GameDefine_Globe.EXianYuPanelTag.InvalidTab;
        }
    }

    /// <summary>
    /// Tests the half-open window [FestivalSignInStart, FestivalSignInEnd). CurServerTime is
    /// multiplied by 10000 because a DateTime tick is 100 ns, which treats it as milliseconds from
    /// DateTime's year-one origin. For example, 1,000 ms becomes 10,000,000 ticks, or one second.
    /// Most checks below repeat this conversion.
    /// </summary>
    public bool IsOpenSignIn()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000); 
        if (curServerTime >= serverCfg.FestivalSignInStart && curServerTime < serverCfg.FestivalSignInEnd)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same half-open test against the second sign-in window. An instant exactly equal to
    /// FestivalSignInEnd2 counts as closed.
    /// </summary>
    public bool IsOpenSignIn2()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalSignInStart2 && curServerTime < serverCfg.FestivalSignInEnd2)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenFestivalMonster()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalMonsterStart && curServerTime < serverCfg.FestivalMonsterEnd)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each drop copy has its own ServerCfg start and end pair. The three tags are therefore
    /// toggled independently and can be visible together.
    /// </summary>
    public bool IsOpenFestivalDrop()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalDropStart && curServerTime < serverCfg.FestivalDropEnd)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenFestivalDrop2()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalDropStart2 && curServerTime < serverCfg.FestivalDropEnd2)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenFestivalDrop3()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalDropStart3 && curServerTime < serverCfg.FestivalDropEnd3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// This window also gates SwicthRandomShopPanel, which serves both the random-shop button and
    /// Event_SwitchKuangHuan. Outside it, both do nothing.
    /// </summary>
    public bool IsOpenRandomShop()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FesRandomShopStartTime && curServerTime < serverCfg.FesRandomShopEndTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gates the carnival tag in CheckActivityState and the SwicthCarnical button handler. The end
    /// instant counts as closed.
    /// </summary>
    public bool IsOpenCarnical()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FesCarnivalStartTime && curServerTime < serverCfg.FesCarnivalEndTime)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// The exp-bonus windows decide only tag visibility and default choice. SwitchExpAddAct and
    /// SwitchExpAddAct2 switch without consulting them.
    /// </summary>
    public bool IsOpenExpAddAct()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ExpAddStartTime && curServerTime < serverCfg.ExpAddEndTime)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenExpAddAct2()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ExpAddStartTime2 && curServerTime < serverCfg.ExpAddEndTime2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// FestivalShopStart and FestivalShopEnd are also what InitPage passes to InitShop for this
    /// shop, so the tab and the shop page read the same dates.
    /// </summary>
    public bool IsOpenFestivalShop()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalShopStart && curServerTime < serverCfg.FestivalShopEnd)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenFestivalShop2()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalShopStart2 && curServerTime < serverCfg.FestivalShopEnd2)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenFestivalShop3()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.FestivalShopStart3 && curServerTime < serverCfg.FestivalShopEnd3)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenXianShiQiangGou()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.XianShiQiangGouOpenTime && curServerTime < serverCfg.XianShiQiangGouEndTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gates the recharge gift tag. In GetActivity it is tried after the four recharge and consume
    /// tabs, so it becomes the default only when all of those are closed.
    /// </summary>
    public bool IsOpenActivityReCharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ActivityRechargeStart && curServerTime < serverCfg.ActivityRechargeEnd)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenActivityFireWorks()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ActivityFireWorksStart && curServerTime < serverCfg.ActivityFireWorksEnd)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenActivityAllPeople()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ActivityAllPeopleStart && curServerTime < serverCfg.ActivityAllPeopleEnd)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenActivityRank()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.ActivityRankStart && curServerTime < serverCfg.ActivityRankEnd)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the half-open windows above, the four recharge and consume checks include the end
    /// instant (&lt;=). At exactly OneRechargeEndTime the tab is still shown and can still be the
    /// default.
    /// </summary>
    public bool IsOpenOneRecharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.OneRechargeStartTime && curServerTime <= serverCfg.OneRechargeEndTime)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenOneConsume()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.OneConsumeStartTime && curServerTime <= serverCfg.OneConsumeEndTime)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenTotalConsume()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.TotalConsumeStartTime && curServerTime <= serverCfg.TotalConsumeEndTime)
        {
            return true;
        }
        return false;
    }

    public bool IsOpenTotalRecharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.TotalRechargeStartTime && curServerTime <= serverCfg.TotalRechargeEndTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 天行豹格
    /// </summary>
    public bool IsTianXingBaoGe()
    {
        // The tab also requires character level 60 or more. A level-59 player never sees it, even
        // inside the window, and GetActivity skips it for them. The end instant counts as open.
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (curServerTime >= serverCfg.TianXingBaoGeStartTime && curServerTime <= serverCfg.TianXingBaoGeEndTime
            && (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 60))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 秘宝
    /// </summary>
    public bool IsOpenTreasurePlace()
    {
        // Reads the current time through TimeCheckHelp.GetCurServerDateTime instead of converting
        // ServerTimeHelper.CurServerTime as the other checks do. The end instant counts as open.
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime curServerTime = TimeCheckHelp.GetCurServerDateTime();
        if (curServerTime >= serverCfg.TreasurePlaceStartTime && curServerTime <= serverCfg.TreasurePlaceEndTime)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 骰子转盘
    /// </summary>
    public bool IsOpenLuckyRoll()
    {
        // Returns false unconditionally. As a result, CheckActivityState hides both the LuckyRoll
        // and RollMission tags, and GetActivity never returns LuckyRollTag.
        return false;
    }

    /// <summary>
    /// 星光杂货铺
    /// </summary>
    public bool IsOpenStarGrainShop()
    {
        // Decided by the activity time manager for the StarGrainShop group rather than by a
        // ServerCfg window. This tab's open state therefore follows that manager's data.
        return ActivityTimeManager.GetOpenActivityByGroup((int)EActivityGroup.StarGrainShop);
    }
    
    /// <summary>
    /// Refreshes red points, sets each tag's visibility from its IsOpen* check, fills some tag
    /// captions, and finally re-lays out the grid. It changes only tag buttons and their labels,
    /// never the content pages. CheckActivityState_2 adds the step that reselects a page.
    /// </summary>
    void CheckActivityState()
    {
        // CheckRedPoint also sends the rank request. During setup the request therefore goes out
        // twice: once from GetTabBtns and once here.
        CheckRedPoint();

        if (!IsOpenActivityReCharge())
        {
            m_RechargeGiftTag.SetActive(false);
        }
        else
        {
            m_RechargeGiftTag.SetActive(true);
        }

        if (!IsOpenSignIn())
        {
            m_FestivalSignInTag.SetActive(false);
        }
        else
        {
            m_FestivalSignInTag.SetActive(true);
        }
        if (!IsOpenSignIn2())
        {
            m_FestivalSignInTag2.SetActive(false);
        }
        else
        {
            m_FestivalSignInTag2.SetActive(true);
        }
        if (!IsOpenFestivalMonster())
        {
            m_FestivalMonsterTag.SetActive(false);
        }
        else
        {
            m_FestivalMonsterTag.SetActive(true);
        }
        if (!IsOpenFestivalDrop())
        {
            m_FestivalDropTag.SetActive(false);
        }
        else
        {
            m_FestivalDropTag.SetActive(true);
        }
        if (!IsOpenFestivalDrop2())
        {
            m_FestivalDropTag2.SetActive(false);
        }
        else
        {
            m_FestivalDropTag2.SetActive(true);
        }
        if (!IsOpenFestivalDrop3())
        {
            m_FestivalDropTag3.SetActive(false);
        }
        else
        {
            m_FestivalDropTag3.SetActive(true);
        }
        if (!IsOpenFestivalShop())
        {
            m_FestivalShopTag.SetActive(false);
        }
        else
        {
            m_FestivalShopTag.SetActive(true);
        }
        if (!IsOpenFestivalShop2())
        {
            m_FestivalShopTag2.SetActive(false);
        }
        else
        {
            m_FestivalShopTag2.SetActive(true);
        }
        if (!IsOpenFestivalShop3())
        {
            m_FestivalShopTag3.SetActive(false);
        }
        else
        {
            m_FestivalShopTag3.SetActive(true);
        }
        if (!IsOpenRandomShop())
        {
            m_RandomShopTag.SetActive(false);
        }
        else
        {
            m_RandomShopTag.SetActive(true);
        }
        if (!IsOpenCarnical())
        {
            m_CarnicalTag.SetActive(false);
        }
        else
        {
            m_CarnicalTag.SetActive(true);
        }
        if (!IsOpenExpAddAct())
        {
            m_ExpAddActTag.SetActive(false);
        }
        else
        {
            m_ExpAddActTag.SetActive(true);
        }
        if (!IsOpenExpAddAct2())
        {
            m_ExpAddActTag2.SetActive(false);
        }
        else
        {
            m_ExpAddActTag2.SetActive(true);
        }
        if (!IsOpenOneRecharge())
        {
            m_OneRechargeTag.SetActive(false);
        }
        else
        {
            m_OneRechargeTag.SetActive(true);
            // The single-recharge caption comes from a chain of lookups. Base row 101 gives
            // RewardMD, which is read as a mission-data slot. That slot's current value is the ID
            // of a reward row, whose NameStrId is then looked up in the client dictionary. If a
            // row is missing at either step, the caption keeps its prefab text.
            FB_RechargeAndConsumeBase itemInfo = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(101);
            if (itemInfo != null)
            {
                int missionDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemInfo.RewardMD);
                FB_SYHRechargeAndConsumeReward missionInfo = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(missionDataId);
                if (missionInfo != null)
                {
                    // Both the inactive and active children hold a label named InactiveTxt, so
                    // both paths end in InactiveTxt. The caption is written to each so that it
                    // matches in either button state.
                    m_OneRechargeTag.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                    m_OneRechargeTag.transform.Find("ActivityBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                }
            }
        }
        if (!IsOpenOneConsume())
        {
            m_OneConsumeTag.SetActive(false);
        }
        else
        {
            m_OneConsumeTag.SetActive(true);
            FB_RechargeAndConsumeBase itemInfo = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(102);
            if (itemInfo != null)
            {
                int missionDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemInfo.RewardMD);
                FB_SYHRechargeAndConsumeReward missionInfo = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(missionDataId);
                if (missionInfo != null)
                {
                    m_OneConsumeTag.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                    m_OneConsumeTag.transform.Find("ActivityBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                }
            }
        }
        if (!IsOpenTotalRecharge())
        {
            m_TotalRechargeTag.SetActive(false);
        }
        else
        {
            m_TotalRechargeTag.SetActive(true);
            FB_RechargeAndConsumeBase itemInfo = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(103);
            if (itemInfo != null)
            {
                int missionDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemInfo.RewardMD);
                FB_SYHRechargeAndConsumeReward missionInfo = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(missionDataId);
                if (missionInfo != null)
                {
                    m_TotalRechargeTag.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                    m_TotalRechargeTag.transform.Find("ActivityBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                }
            }
        }

        if (!IsOpenTotalConsume())
        {
            m_TotalConsumeTag.SetActive(false);
        }
        else
        {
            m_TotalConsumeTag.SetActive(true);
            // The total-consume caption depends on whether new-recharge entry 3305 is inside its
            // window. If it is not, the caption comes from the same lookup chain used for the
            // other three tags, using base row 104. If it is, activity row 3305 is read. When that
            // row's FunctionBaseID is positive, its bit in PlayerDataPool.FunctionOpen must also
            // be set before dictionary string 60000018 is used. A FunctionBaseID of zero or below
            // skips the bit test.
            bool bNew = IsOpenActivityByBaseId(3305);
            FB_RechargeAndConsumeBase itemInfo = FB_RechargeAndConsumeBaseProvider.Instance.GetDataById(104);
            if (itemInfo != null)
            {
                if (!bNew)
                {
                    int missionDataId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)itemInfo.RewardMD);
                    FB_SYHRechargeAndConsumeReward missionInfo = FB_SYHRechargeAndConsumeRewardProvider.Instance.GetDataById(missionDataId);
                    if (missionInfo != null)
                    {
                        m_TotalConsumeTag.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                        m_TotalConsumeTag.transform.Find("ActivityBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(missionInfo.NameStrId);
                    }
                }
                else
                {
                    FB_ActivityBase xinInfo = FB_ActivityBaseProvider.Instance.GetDataById(3305);
                    if (xinInfo != null)
                    {
                        bool bActive = true;
                        if (xinInfo.FunctionBaseID > 0)
                        {
                            bActive = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, xinInfo.FunctionBaseID);
                        }
                        if (bActive && bNew)
                        {
                            m_TotalConsumeTag.transform.Find("InactiveBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000018);
                            m_TotalConsumeTag.transform.Find("ActivityBtn/InactiveTxt").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(60000018);
                        }
                    }
                }
            }
        }

        if (!IsTianXingBaoGe())
        {
            m_TianXingBaoGeTag.SetActive(false);
        }
        else
        {
            m_TianXingBaoGeTag.SetActive(true);
        }

        if (!IsOpenXianShiQiangGou())
        {
            m_XianShiQiangGouTag.SetActive(false);
        }
        else
        {
            m_XianShiQiangGouTag.SetActive(false);
        }

        if (!IsOpenTreasurePlace())
        {
            m_TreasurePlaceTag.SetActive(false);
        }

        // LuckyRoll and RollMission share one condition, so their two tags are always shown or
        // hidden together.
        if(!IsOpenLuckyRoll())
        {
            m_LuckyRollTag.SetActive(false);
            m_RollMissionTag.SetActive(false);
        }
        else
        {
            m_LuckyRollTag.SetActive(true);
            m_RollMissionTag.SetActive(true);
        }
        if (!IsOpenStarGrainShop())
        {
            m_StarGrainShopTag.SetActive(false);
        }
        else
        {
            m_StarGrainShopTag.SetActive(true);
        }

        m_Grid.Reposition();
    }

    /// <summary>
    /// Scans ServerCfg.NewRechargeActivities for entries with this BaseId and returns true as soon
    /// as one is inside its half-open window. Later entries with the same ID are checked only while
    /// earlier ones are closed. StartTime and EndTime go to DateTime directly as ticks, whereas the
    /// current time is milliseconds multiplied by 10000. A null list, or no open match, gives
    /// false.
    /// </summary>
    public bool IsOpenActivityByBaseId(int baseId)
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        if (serverCfg.NewRechargeActivities == null)
        {
            return false;
        }
        for (int i = 0; i < serverCfg.NewRechargeActivities.Count; i++)
        {
            if (serverCfg.NewRechargeActivities[i].BaseId == baseId)
            {
                DateTime curServerTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
                DateTime startTime = new DateTime(serverCfg.NewRechargeActivities[i].StartTime);
                DateTime endTime = new DateTime(serverCfg.NewRechargeActivities[i].EndTime);
                if (curServerTime >= startTime && curServerTime < endTime)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Handler for Event_CheckXianYuTag. After refreshing tag visibility it always reselects
    /// GetActivity's top open activity, even when the current tab is still open, so a player on a
    /// lower-priority tab is moved. If nothing is open, the whole window is closed through
    /// UIManager.
    /// </summary>
    void CheckActivityState_2()
    {
        CheckActivityState();
        GameDefine_Globe.EXianYuPanelTag firstActivity = GetActivity();
        if (firstActivity != GameDefine_Globe.EXianYuPanelTag.InvalidTab)
        {
            SetActiveContentTab(firstActivity);
        }
        else
        {
            UIManager.CloseUI(ViewIDDefine.View_XianYuMainPanel340, true);
        }
    }

    /// <summary>
    /// Reads the current invest group from mission data. It then checks every invest row whose ID
    /// divided by 100 equals that group, using the remainder as the bit index for GetYuanBaoInvest,
    /// and returns true on the first clear bit. For example, group 3 selects rows 300–399, and row
    /// 305 tests bit 5. If the group has no type row, the window is closed before false is
    /// returned.
    /// </summary>
    public bool IsCanYuanBaoInvest()
    {
        int groupID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId.YuanBaoInvest));
        FB_SYHYuanBaoInvestType yuanbaoInveatInfo = FB_SYHYuanBaoInvestTypeProvider.Instance.GetDataById(groupID);
        if (yuanbaoInveatInfo == null)
        {
            UIManager.CloseUI(ViewIDDefine.View_XianYuMainPanel340, true);
            return false;
        }

        List<FB_SYHYuanBaoInvest> temp = FB_SYHYuanBaoInvestProvider.Instance.ListData;
        for (int i = 0; i < temp.Count; i++)
        {
            if (temp[i].ID / YuanBaoInvestOpen == groupID)
            {
                int index = temp[i].ID % YuanBaoInvestOpen;
                if (GetYuanBaoInvest(index))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool GetYuanBaoInvest(int Index)
    {
        // Returns true when bit Index of the mission-data value at slot 1018 is clear. For
        // example, a value of 32 has only bit 5 set, so index 5 gives false and index 4 gives
        // true. C# uses only the low five bits of an int shift count, so index 37 tests the same
        // bit as index 5.
        int valueRECode = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1018);

        if ((valueRECode & (1 << Index)) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void CloseAllPanel()
    {
        // Hides every page through its logic component or GameObject. Each component field is set
        // only once InitPage has run for that page, so every page must have been initialised
        // before this is called.
        m_FestivalSignInPanel.SetRootObjActive(false);
        m_FestivalSignInPanel2.SetRootObjActive(false);
        m_RechargeAndConsumePanel.SetActive(false);
        m_RechargePanel.SetRootObjActive(false);
        m_FestivalMonsterPanel.SetRootObjActive(false);
        m_FestivalShopPanel.SetRootObjActive(false);
        m_FestivalShopPanel2.SetRootObjActive(false);
        m_RandomShopPanel.SetRootObjActive(false);
        m_CarnicalPanel.SetRootObjActive(false);
        m_ExpAddActPanel.SetRootObjActive(false);
        m_ExpAddActPanel2.SetRootObjActive(false);
        m_XianShiQiangGouPanel.SetRootObjActive(false);
        m_TianXingBaoGePanel.SetActive(false);
        m_TreasurePlacePanel.SetActive(false);
        m_FestivalDropPanel.SetRootObjActive(false);
        m_FestivalDropPanel2.SetRootObjActive(false);
        m_LuckyRollPanel.SetRootObjActive(false);
        m_RollMissionPanel.SetRootObjActive(false);
        m_StarGrainShopPanel.SetRootObjActive(false);
    }

    /// <summary>
    /// 除开默认显示以外的ParentObject的显示控制
    /// </summary>
    void SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag tabIndex)
    {
        // Every listed tab calls SetPanel with its own enum value. The four recharge and consume
        // tabs first write their mode, 101–104, as InitPage does, so switching between them
        // updates the shared value. A value with no case skips SetPanel, but the code below still
        // records and caches it.
        switch (tabIndex)
        {
            case GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.OneRechargeTag:
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 101;
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.OneConsumeTag:
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 102;
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag:
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 103;
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag:             
                {
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 104;
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.RechargeTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalMonsterTag:
                {
                    SetPanel((int)tabIndex);

                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalShopTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag:
                {
                    SetPanel((int)tabIndex);                        
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalDropTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalDropTag2:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.RandomShopTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.CarnicalTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.ExpAddActTag:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.ExpAddActTag2:
                {
                    SetPanel((int)tabIndex);
                    break;
                }
             case GameDefine_Globe.EXianYuPanelTag.LuckyRollTag:
                {
                    SetPanel((int)tabIndex );
                    break;
                }
            case GameDefine_Globe.EXianYuPanelTag.RollMissionTag:
                {
                    SetPanel((int)tabIndex );
                    break;
                }       
            case GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag:
                {
                    SetPanel((int)tabIndex );
                    break;
                }
          default:
                break;
        }
        // Cache rule: when the cached index is above 100, LuckyRollTag does not overwrite it,
        // while every other tab always does. For example, a cached 120 with LuckyRollTag stays
        // 120, while a cached 5 with LuckyRollTag stores LuckyRollTag's value. Start reads this
        // cache during setup.
        m_currentTabIndex = tabIndex;
        if (UIManager.GetCacheUIInfo() > 100)
        {
            if (tabIndex != GameDefine_Globe.EXianYuPanelTag.LuckyRollTag)
            {
                UIManager.AddCacheUIInfo((int)m_currentTabIndex);
            }
        }
        else
        {
            UIManager.AddCacheUIInfo((int)m_currentTabIndex);
        }
        m_Grid.Reposition();
		
        m_bLoading = false;
    }

    /// <summary>
    /// Shows one of a tag's two state children: ActivityBtn when nActive is true, InactiveBtn
    /// otherwise. If either child is absent, Find returns null and that child is skipped.
    /// </summary>
    void SetTabBtn(Transform trans, bool nActive)
    {
        Transform t = null;
        t = trans.Find("InactiveBtn");
        if (t != null)
        {
            t.gameObject.SetActive(!nActive);
        }

        t = trans.Find("ActivityBtn");
        if (t != null)
        {
            t.gameObject.SetActive(nActive);
        }
    }
    /// <summary>
    /// Plays the Button_Click11 sound and switches without a current-tab check. Selecting the tab
    /// already shown therefore re-runs SetActiveContentTab and re-caches it. Start and most event
    /// handlers come through here.
    /// </summary>
    void SwitchTab(GameDefine_Globe.EXianYuPanelTag type)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)GameDefine_Globe.VoiceDefineType.Button_Click11);
        SetActiveContentTab(type);
    }


    /// <summary>
    /// Handler for Event_OpenShop. It does nothing when the first festival shop is outside its
    /// window, so the event cannot open a closed shop's page. SwitchShop3 and SwitchDrop3 apply the
    /// same guard to their events.
    /// </summary>
    public void SwitchShop()
    {
        if (IsOpenFestivalShop())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag);
        }
    }
    public void SwitchShop2()
    {
        if (IsOpenFestivalShop2())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2);
        }
    }
    public void SwitchShop3()
    {
        if (IsOpenFestivalShop3())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3);
        }
    }
    public void SwitchDrop3()
    {
        if (IsOpenFestivalDrop3())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3);
        }
    }
    public void SwitchOneRechargeOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.OneRechargeTag);
    }

    public void SwitchOneConsumeOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.OneConsumeTag);
    }

    public void SwitchTotalRechargeOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag);
    }

    public void SwitchTotalConsumeOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag);
    }


    /// <summary>
    /// Handler for Event_SwitchTianXingBaoGe. Neither this handler nor the button handler checks
    /// IsTianXingBaoGe, so both switch even when the tag is hidden. This event path also skips the
    /// current-tab guard.
    /// </summary>
    public void SwitchTianXingBaoGeOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag);
    }

    public void SwitchXianShiQiangGouOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag);
    }

    /// <summary>
    /// 秘宝
    /// </summary>
    public void SwicthTreasurePlacePanel()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag);
    }
    /// <summary>
    /// Event_SwicthDuanWu lands on the first festival sign-in tab without checking IsOpenSignIn.
    /// </summary>
    public void SwicthDuanWuPanel()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag);
    }
    /// <summary>
    /// Opens page index 123 by calling SetPanel directly, bypassing SetActiveContentTab.
    /// m_currentTabIndex, the UI cache and the grid layout are therefore left as they were.
    /// </summary>
    public void SwitchHighLuckyRoll()
    {
        SetPanel(123);
    }
    public void SwitchLuckyRollOnClick()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.LuckyRollTag);
    }
    public void SwicthRandomShopPanel()
    {
        if (IsOpenRandomShop())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.RandomShopTag);
        }
    }
    public void SwicthCarnical()
    {
        if (IsOpenCarnical())
        {
            SwitchTab(GameDefine_Globe.EXianYuPanelTag.CarnicalTag);
        }
    }
    public void SwitchExpAddAct()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.ExpAddActTag);
    }
    public void SwitchExpAddAct2()
    {
        SwitchTab(GameDefine_Globe.EXianYuPanelTag.ExpAddActTag2);
    }
    /// <summary>
    /// Close sequence: close the main panel, remove all tabs, hide the page container, play the
    /// close sound, then have UIManager close the window. The tab cache is not cleared here, so
    /// Start can restore it when the panel is next set up.
    /// </summary>
    public void OnClickClose()
    {
        SetMainPanelClose();

        RemoveAllTab();
        m_panelContainer.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)GameDefine_Globe.VoiceDefineType.Button_Close);
        UIManager.CloseUI(ViewIDDefine.View_XianYuMainPanel340, true);
    }

    /// <summary>
    /// Opens the first open tab among single recharge, single consume, total recharge and total
    /// consume, in that order. With none open, nothing happens. For example, if both single tabs
    /// are closed and total recharge is open, the result is TotalRechargeTag.
    /// </summary>
    public void SwitchJingCaiHuoDong()
    {
        if (IsOpenOneRecharge())
        {
            SwitchOneRechargeOnClick();
        }
        else if (IsOpenOneConsume())
        {
            SwitchOneConsumeOnClick();
        }
        else if (IsOpenTotalRecharge())
        {
            SwitchTotalRechargeOnClick();
        }
        else if (IsOpenTotalConsume())
        {
            SwitchTotalConsumeOnClick();
        }
    }

    public void RemakeBtn()
    {
        // Only plays Button_Click07. The button handlers call it before their current-tab guard,
        // so the sound plays even when the click selects nothing new.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)GameDefine_Globe.VoiceDefineType.Button_Click07);
    }

    /// <summary>
    /// The button handlers from here down share one shape: play the sound, then switch only if the
    /// tab is not already current. Repeated clicks therefore neither reset the page nor rewrite the
    /// cache.
    /// </summary>
    public void SwitchRechargeTag()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.RechargeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.RechargeTag);
        }
    }

    public void SwitchFestivalMonsterTag()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalMonsterTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalMonsterTag);
        }
    }

    public void SwitchFestivalDropTag()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalDropTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalDropTag);
        }
    }
    public void SwitchFestivalDropTag2()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalDropTag2)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalDropTag2);
        }
    }
    public void SwitchFestivalDropTag3()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalDropTag3);
        }
    }
    public void SwitchFestivalShopTag()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalShopTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag);
        }
    }
    public void SwitchFestivalShopTag2()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag2);
        }
    }
    public void SwitchFestivalShopTag3()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalShopTag3);
        }
    }
    public void SwitchOneRecharge()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.OneRechargeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.OneRechargeTag);
        }
    }

    public void SwitchOneConsume()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.OneConsumeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.OneConsumeTag);
        }
    }

    public void SwitchTotalRecharge()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.TotalRechargeTag);
        }
    }

    public void SwitchTotalConsume()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.TotalConsumeTag);
        }
    }

    public void SwitchTianXingBaoGe()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.TianXingBaoGeTag);
        }
    }
    public void SwitchLuckyRoll()
    {
    }
    public void SwitchRollMission()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.RollMissionTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.RollMissionTag);
        }
    }
    public void SwitchStarGrainShop()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.StarGrainShopTag);
        }
    }

    public void SwitchXianShiQiangGou()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.XianShiQiangGouTag);
        }
    }
        
    public void SwitchFestivalSignIn()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag);
        }
    }

    public void SwitchFestivalSignIn2()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.FestivalSignInTag2);
        }
    }

    public void SwitchTreasurePlace()
    {
        RemakeBtn();
        if (m_currentTabIndex != GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag)
        {
            SetActiveContentTab(GameDefine_Globe.EXianYuPanelTag.TreasurePlaceTag);
        }
    }

    /// <summary>
    /// Handler for Event_XianYuRedPoint and the first step of CheckActivityState. It re-sends the
    /// rank request, then asks the base class to refresh red points with -1.
    /// </summary>
    void CheckRedPoint()
    {
        GetActivityRankData();

        RefreshRedPoint(-1);
    }

    #endregion
}
