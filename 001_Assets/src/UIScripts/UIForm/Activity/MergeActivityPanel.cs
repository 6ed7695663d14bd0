/*
 * Hosts the merge activity window: a column of tabs on the right, each opening a sub panel for
 * sign-in, recharge, experience bonus, limited box, investment or total recharge. GetTabBtns binds
 * the inspector references, hides the tabs whose activity is outside its server-config time
 * window, then calls Start to choose the first tab. Start reopens the tab cached through
 * UIManager; if none is cached, it opens the first open activity in GetActivity's priority order.
 * InitPage adds the matching sub panel component the first time a page is built, and
 * SetActiveContentTab stores the chosen tab both in m_currentTabIndex and in the UI cache. Red
 * points for four tabs are rechecked whenever Event_XianYuRedPoint fires.
 */
using System;
using UnityEngine;
using Shark;

public class MergeActivityPanel : PopUIControl
{
    private GameObject RightTabBtns;
    private GameObject m_panelContainer;
    private UIGrid m_Grid;
    private MergeSignIn m_FestivalSignInPanel;
    private GameObject m_FestivalSignInTag;
    private MergeExpAddAct m_ExpAddActPanel;
    private GameObject m_ExpAddActTag;
    private MergeRecharge m_RechargePanel;
    private GameObject m_RechargeTag;
    private MergeXianShiBox m_MergeXianShiBox;
    private GameObject m_XianShiQiangGouTag;
    /// <summary>
    /// The investment sub panel reference is public, unlike the other sub panel fields; it is set
    /// only in InitPage.
    /// </summary>
    public MergeYuanBaoTouZi m_MergeTouZiPanel;
    private GameObject m_MergeTouZTag;
    private MergeRechargeAndConsumePanel m_TotalRechargePanel;
    private GameObject m_TotalRechargeTag;
    /// <summary>
    /// Stays InvalidTab until SetActiveContentTab runs; Start uses that to tell whether a tab has
    /// been chosen yet.
    /// </summary>
    private Games.GlobeDefine.GameDefine_Globe.EMergePanelTag m_currentTabIndex = Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.InvalidTab;

    private ActivityTimeManager ActivityTimeManager
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityTimeManager; }
    }

    protected override int SubPanelBaseId
    {
        get
        {
            return 3100;
        }
    }

    /// <summary>
    /// Order matters: the inspector references must exist before CheckActivityState toggles the
    /// tabs, and the tabs must be toggled before Start picks one.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("PanelContainer");
        RightTabButtons = transform.Find("Scroll View/RightTabBtns");
        InitInspector();
        CheckActivityState();
        Start();
    }

    /// <summary>
    /// Only the recharge, sign-in, total recharge and investment tabs get red point checkers; the
    /// experience and limited box tabs have none here.
    /// </summary>
    protected override void InitRedPointFunc()
    {
        SetPageRedPoint((int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.RechargeTag, GameManager.gameManager.UpAndRedPointManager.CheckMeActivityReCharge);
        SetPageRedPoint((int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.FestivalSignInTag, GameManager.gameManager.UpAndRedPointManager.CheckMeFestivalSignIn);
        SetPageRedPoint((int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TotalRechargeTag, GameManager.gameManager.UpAndRedPointManager.CheckMergeTotalRechargeRedPoint);
        SetPageRedPoint((int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TouZiTag, GameManager.gameManager.UpAndRedPointManager.CheckMergeTouZiRedPoint);
    }

    /// <summary>
    /// Subscribes CheckRedPoint; UnRegisterEvent removes the same handler, so the two must name the
    /// same event.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XianYuRedPoint, CheckRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Tab objects sit at the even indexes 2 to 12 of the AttributeList's object list, and buttons
    /// 0 to 5 map to sign-in, experience, recharge, limited box, investment and total recharge,
    /// with button 6 closing the window; the prefab order must match.
    /// </summary>
    private void InitInspector()
    {
        var attrs = transform.GetComponent<AttributeList>();
        var gameObjects = attrs.m_lstGameObj;
        var buttons = attrs.m_lstUIButton;
        RightTabBtns = gameObjects[0];
        m_panelContainer = gameObjects[1];
        m_Grid = RightTabBtns.GetComponent<UIGrid>();
        m_FestivalSignInTag = gameObjects[2];
        m_RechargeTag = gameObjects[4];
        m_ExpAddActTag = gameObjects[6];
        m_XianShiQiangGouTag = gameObjects[8];
        m_MergeTouZTag = gameObjects[10];
        m_TotalRechargeTag = gameObjects[12];
        buttons[0].onClick.Add(new EventDelegate(SwitchFestivalSignIn));
        buttons[1].onClick.Add(new EventDelegate(SwitchExpAddAct));
        buttons[2].onClick.Add(new EventDelegate(SwitchRechargeTag));
        buttons[3].onClick.Add(new EventDelegate(SwitchXianShiQiangGou));
        buttons[4].onClick.Add(new EventDelegate(SwitchTouZiTag));
        buttons[5].onClick.Add(new EventDelegate(SwitchTotalRechargeTag));
        buttons[6].onClick.Add(new EventDelegate(OnClickClose));
    }

    void Start()
    {
        // A cached value above 0 goes through SwitchTab, which also plays the switch sound, and it
        // is cast straight to the tab enum without checking that it is a listed tab.
        int cacheUIType = UIManager.GetCacheUIInfo();
        if (cacheUIType > 0)
        {
            SwitchTab((Games.GlobeDefine.GameDefine_Globe.EMergePanelTag)cacheUIType);
            return;
        }
        // Falls back to the first open activity only when no tab has been chosen; if none is open,
        // no panel is set.
        if (m_currentTabIndex == Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.InvalidTab)
        {
            Games.GlobeDefine.GameDefine_Globe.EMergePanelTag targetId = GetActivity();
            if (targetId != Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.InvalidTab)
            {
                SetActiveContentTab(targetId);
            }
        }
    }


    /// <summary>
    /// Runs when a page is built: each known index adds its sub panel component, registers it in
    /// the component list, and then calls InitControl; a null page or an unlisted index does
    /// nothing.
    /// </summary>
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (null == page)
        {
            return;
        }
        switch (nIndex)
        {
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.FestivalSignInTag:
                {
                    m_FestivalSignInPanel = CheckAndAddComp<MergeSignIn>(go, true);
                    AddCompentList(m_FestivalSignInPanel);
                    page.InitControl(go);
                    break;
                }
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.RechargeTag:
                {
                    m_RechargePanel = CheckAndAddComp<MergeRecharge>(go, true);
                    AddCompentList(m_RechargePanel);
                    page.InitControl(go);
                    break;
                }
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.ExpAddActTag:
                {
                    m_ExpAddActPanel = CheckAndAddComp<MergeExpAddAct>(go, true);
                    AddCompentList(m_ExpAddActPanel);
                    page.InitControl(go);
                    break;
                }
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TouZiTag:
                {
                    m_MergeTouZiPanel = CheckAndAddComp<MergeYuanBaoTouZi>(go, true);
                    AddCompentList(m_MergeTouZiPanel);
                    page.InitControl(go);
                    break;
                }
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TotalRechargeTag:
                {
                    // RechargeAndConsume is set before the total recharge component is added and
                    // before InitControl runs; SetActiveContentTab sets the same value when that
                    // tab is chosen.
                    GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 10106;
                    m_TotalRechargePanel = CheckAndAddComp<MergeRechargeAndConsumePanel>(go, true);
                    AddCompentList(m_TotalRechargePanel);
                    page.InitControl(go);
                    break;
                }
            case (int)Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.XianShiQiangGouTag:
                {
                    m_MergeXianShiBox = CheckAndAddComp<MergeXianShiBox>(go, true);
                    AddCompentList(m_MergeXianShiBox);
                    page.InitControl(go);
                    break;
                }
        }
    }
    /// <summary>
    /// The tab opened by default follows this fixed order: sign-in first, total recharge last;
    /// InvalidTab means no activity is inside its window.
    /// </summary>
    public Games.GlobeDefine.GameDefine_Globe.EMergePanelTag GetActivity()
    {
        if (IsOpenSignIn())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.FestivalSignInTag;
        }
        else if (IsOpenActivityReCharge())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.RechargeTag;
        }
        else if (IsOpenExpAddAct())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.ExpAddActTag;
        }
        else if (IsOpenXianShiQiangGou())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.XianShiQiangGouTag;
        }
        else if (IsOpenTouZi())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TouZiTag;
        }
        else if (IsOpenTotalRecharge())
        {
            return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TotalRechargeTag;
        }
        return Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.InvalidTab;
    }

    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenSignIn()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeSignInStartTime;
        DateTime EndTime = serverCfg.MergeSignInEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenActivityReCharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeReChargeStartTime;
        DateTime EndTime = serverCfg.MergeReChargeEndTime;

        // Server milliseconds are scaled to ticks, and the window is half-open, so exactly at
        // MergeReChargeEndTime the tab counts as closed.
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Red points are refreshed first, then each tab is shown or hidden by its time window, and the
    /// grid is repositioned last so the layout follows the new visibility.
    /// </summary>
    private void CheckActivityState()
    {
        CheckRedPoint();
        bool isOpen = IsOpenSignIn();
        m_FestivalSignInTag.SetActive(isOpen);

        isOpen = IsOpenActivityReCharge();
        m_RechargeTag.SetActive(isOpen);
        isOpen = IsOpenExpAddAct();
        m_ExpAddActTag.SetActive(isOpen);
        isOpen = IsOpenXianShiQiangGou();
        // The limited box tab is the only one null-checked, and it is toggled only when its active
        // state differs from the result.
        if (null != m_XianShiQiangGouTag
            && m_XianShiQiangGouTag.activeSelf != isOpen)
        {
            m_XianShiQiangGouTag.SetActive(isOpen);
        }
        isOpen = IsOpenTouZi();
        m_MergeTouZTag.SetActive(isOpen);
        isOpen = IsOpenTotalRecharge();
        m_TotalRechargeTag.SetActive(isOpen);
        m_Grid.Reposition();
    }

    /// <summary>
    /// The cached tab id is what Start reads to reopen this tab the next time the window is built.
    /// </summary>
    private void SetActiveContentTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag tabIndex)
    {
        if (tabIndex == Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TotalRechargeTag)
        {
            GameManager.gameManager.PlayerDataPool.RechargeAndConsume = 10106;
        }
        SetPanel((int)tabIndex);
        m_currentTabIndex = tabIndex;
        UIManager.AddCacheUIInfo((int)m_currentTabIndex);
    }

    /// <summary>
    /// Closes the main panel and removes the tabs before hiding the container and closing the UI
    /// itself.
    /// </summary>
    public void OnClickClose()
    {
        SetMainPanelClose();
        RemoveAllTab();
        m_panelContainer.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI((int)EUIINFO.UI_MergeActivity);
    }

    public void SwitchExpAddAct()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.ExpAddActTag);
    }

    public void SwitchRechargeTag()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.RechargeTag);
    }

    public void SwitchFestivalSignIn()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.FestivalSignInTag);
    }

    public void SwitchXianShiQiangGou()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.XianShiQiangGouTag);
    }

    public void SwitchTouZiTag()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TouZiTag);
    }

    public void SwitchTotalRechargeTag()
    {
        SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag.TotalRechargeTag);
    }

    /// <summary>
    /// Every tab button goes through here, so each switch plays the switch sound before the panel
    /// changes.
    /// </summary>
    private void SwitchTab(Games.GlobeDefine.GameDefine_Globe.EMergePanelTag type)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundDefine.QieHuanAnNiu, 1f);
        SetActiveContentTab(type);
    }

    private void CheckRedPoint()
    {
        RefreshRedPoint(-1);
    }

    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenExpAddAct()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeExpAddStartTime;
        DateTime EndTime = serverCfg.MergeExpAddEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenXianShiQiangGou()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeXianShiQiangGouStartTime;
        DateTime EndTime = serverCfg.MergeXianShiQiangGouEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenTouZi()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeTouZiStartTime;
        DateTime EndTime = serverCfg.MergeTouZiEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        // After the config window, the mission value is read as digits yymmdd: value / 10000 +
        // 2000 gives the year, value / 100 % 100 the month and value % 100 the day. A month or day
        // outside the valid range makes the DateTime constructor throw.
        int curmissionId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDII_ZhoShenJiangLin_FameStstem);
        DateTime openTime = new DateTime(1, 1, 1);
        if (curmissionId > 0)
        {
            openTime = new DateTime(curmissionId / 10000 + 2000, curmissionId / 100 % 100, curmissionId % 100);
            // TotalDays is truncated toward zero, so 7.9 days after the open date still counts as
            // 7 and is open, 8.1 counts as 8 and is closed, and an open date later than the server
            // time gives a negative count, which is also open.
            int days = (int)(serverTime - openTime).TotalDays;
            if (days <= 7)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 此时在活动开始时间和结束时间内
    /// </summary>
    /// <returns></returns>
    public bool IsOpenTotalRecharge()
    {
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        DateTime StartTime = serverCfg.MergeTotalRechargeStartTime;
        DateTime EndTime = serverCfg.MergeTotalRechargeEndTime;

        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        if (serverTime >= StartTime && serverTime < EndTime)
        {
            return true;
        }

        return false;
    }

}
