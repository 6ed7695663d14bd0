/*
 * Tabbed pop-up for the black card activity with three pages: entity card, ticket task and
 * seven-day card, keyed by TabType values that double as page indexes. When events register, Init
 * either closes the UI because neither time window is open, or hides every tab button and asks the
 * server for all data. The sync reply then shows the tab buttons that the current windows allow
 * and opens either the tab cached in UIManager or a default one. Reward events are forwarded to
 * the matching page only while it is the last loaded one, followed by a red point refresh.
 */
using Common;
using Common.Utils;
using Games;
using Games.ActivityManager;
using Games.Currency;
using GUI;
using Shark;
using System;
using UnityEngine;

public class BlackCardUI : PopUIControl
{
    /// <summary>
    /// The values are the page indexes passed to SetPanel, InitPage and SetPageRedPoint.
    /// </summary>
    private enum TabType
    {
        EntityBlackCard = 1,
        TicketTask = 2,
        SevenDayBlackCard = 3
    }

    private GameObject m_EntityBlackCardTag;
    private GameObject m_TicketTaskTag;
    private GameObject m_SevenDayBlackCardTag;

    private UIScrollView m_TagScrollView;
    private UIGrid m_TagGrid;

    private EntityBlackCardPanel m_EntityBlackCardPanel;
    private TicketTaskPanel m_TicketTaskPanel;
    private SevenDayBlackCardPanel m_SevenDayBlackCardPanel;

    protected override int SubPanelBaseId { get { return 14000; } }

    void InitInspector()
    {
        // Indexes must match the prefab's attribute list; object index 0 is not read by this
        // method.
        AttributeList vList = GetAttrList();
        vList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));

        m_EntityBlackCardTag = vList.m_lstGameObj[1];
        m_TicketTaskTag = vList.m_lstGameObj[2];
        m_SevenDayBlackCardTag = vList.m_lstGameObj[3];

        m_TagScrollView = vList.m_lstGameObj[4].gameObject.GetComponent<UIScrollView>();
        m_TagGrid = vList.m_lstGameObj[5].gameObject.GetComponent<UIGrid>();

        InitBtnOnClickEvent();
    }

    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        // A null page leaves the tab uninitialised and its panel field unset.
        if (page == null)
            return;
        switch (nIndex)
        {
            case (int)TabType.EntityBlackCard:
                m_EntityBlackCardPanel = CheckAndAddComp<EntityBlackCardPanel>(go);
                page.InitControl(go);
                AddCompentList(m_EntityBlackCardPanel);
                break;
            case (int)TabType.TicketTask:
                m_TicketTaskPanel = CheckAndAddComp<TicketTaskPanel>(go);
                page.InitControl(go);
                AddCompentList(m_TicketTaskPanel);
                // The cached value packs two tabs: the hundreds pick the outer tab in
                // OnEvent_BlackCard_Sync, and the last two digits pick the inner tab here.
                // Example: 205 gives inner tab 5; with no cache, inner tab 1 opens.
                int cacheIndex = UIManager.GetCacheUIInfo();
                if(cacheIndex >= 0)
                {
                    int tabId = cacheIndex % 100;
                    m_TicketTaskPanel.FocusOnTab(tabId);
                }
                else
                {
                    m_TicketTaskPanel.FocusOnTab(1);
                }
                
                break;
            case (int)TabType.SevenDayBlackCard:
                m_SevenDayBlackCardPanel = CheckAndAddComp<SevenDayBlackCardPanel>(go);
                page.InitControl(go);
                AddCompentList(m_SevenDayBlackCardPanel);
                break;
        }
    }

    private void InitBtnOnClickEvent()
    {       
        // Each tag must have a child named UnActive; if Find returns null, reading gameObject
        // throws.
        UIEventListener.Get(m_EntityBlackCardTag.transform.Find("UnActive").gameObject).onClick = SwitchEntityBlackCardPanel;
        UIEventListener.Get(m_TicketTaskTag.transform.Find("UnActive").gameObject).onClick = SwitchTicketTaskPanel;       
        UIEventListener.Get(m_SevenDayBlackCardTag.transform.Find("UnActive").gameObject).onClick = SwitchSevenDayBlackCardPanel;
    }

    protected override void GetTabBtns()
    {
        // MainPanel and RightTabButtons are found by path before InitInspector runs, and OnEnable
        // is called by hand afterwards.
        MainPanel = transform.Find("MainPanelInfo");
        RightTabButtons = transform.Find("Scrollview/Grid");
        InitInspector();
        OnEnable();
    }

    protected override void InitRedPointFunc()
    {
        // Red points are attached only to the ticket task and seven-day pages; the entity card
        // page has none.
        SetPageRedPoint((int)TabType.TicketTask, GameManager.gameManager.UpAndRedPointManager.CheckBlackCardRewardsTask);
        SetPageRedPoint((int)TabType.SevenDayBlackCard, GameManager.gameManager.UpAndRedPointManager.CheckBlackCardSevenDayCard);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlackCard_Sync, OnEvent_BlackCard_Sync);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BlackCard_GetTaskRewards, OnEvent_BlackCard_GetTaskRewards);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BlackCard_GetFreeRewards, OnEvent_BlackCard_GetFreeRewards);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BlackCard_GetPaidRewards, OnEvent_BlackCard_GetPaidRewards);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlackCard_GetTotalFreeRewards, OnEvent_BlackCard_GetTotalFreeRewards);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlackCard_GetTotalPaidRewards, OnEvent_BlackCard_GetTotalPaidRewards);
        
        // Init runs after the handlers are registered, so they already exist when the reply to its
        // request arrives.
        Init();
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlackCard_Sync, OnEvent_BlackCard_Sync);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BlackCard_GetTaskRewards, OnEvent_BlackCard_GetTaskRewards);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BlackCard_GetFreeRewards, OnEvent_BlackCard_GetFreeRewards);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BlackCard_GetPaidRewards, OnEvent_BlackCard_GetPaidRewards);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlackCard_GetTotalFreeRewards, OnEvent_BlackCard_GetTotalFreeRewards);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlackCard_GetTotalPaidRewards, OnEvent_BlackCard_GetTotalPaidRewards);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        
        // Tells listeners to update the activity menu red point after the base teardown.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenuRedPoint);
    }

    public void Init()
    {
        // With neither window open there is nothing to show, so the UI closes itself instead of
        // asking the server.
        if (!IsOpenTicketTask() && !IsOpenSevenDayBlackCard())
        {
            OnClickClose();
            return;
        }

        // All tag buttons stay hidden until OnEvent_BlackCard_Sync decides which windows are open.
        m_EntityBlackCardTag.SetActive(false);
        m_TicketTaskTag.SetActive(false);
        m_SevenDayBlackCardTag.SetActive(false);

        CG_BlackCard_Ask vMsg = new CG_BlackCard_Ask();
        vMsg.Action = 0;    // 0:请求全部
        NetworkSystem.Instance.SendMessage(vMsg);       
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        //关闭面板.
        SetMainPanelClose();
        // Tabs are removed before CloseUI, and then a game-wide red point check is requested.
        RemoveAllTab();
        UIManager.CloseUI(UIInfo.BlackCardUI);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }

    public void SwitchEntityBlackCardPanel(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)TabType.EntityBlackCard);
    }
    public void SwitchTicketTaskPanel(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)TabType.TicketTask);
    }
    public void SwitchSevenDayBlackCardPanel(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)TabType.SevenDayBlackCard);
    }

    public bool IsOpenTicketTask()
    {
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        // CurServerTime is treated as milliseconds, and multiplying by 10000 turns it into
        // DateTime ticks of 100 ns. The window is half-open: it is open at the start time and
        // closed at the end time itself.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        return curTime >= vConfig.BlackCardTicketStartTime && curTime < vConfig.BlackCardTicketEndTime;
    }

    public bool IsOpenSevenDayBlackCard()
    {
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        return curTime >= vConfig.BlackCardBonusStartTime && curTime < vConfig.BlackCardBonusEndTime;
    }

    private void OnEvent_BlackCard_Sync()
    {
        RefreshRedPoint();//刷新红点
         
        // The entity card tag follows the ticket task window, not a window of its own.
        m_EntityBlackCardTag.SetActive(IsOpenTicketTask());
        m_TicketTaskTag.SetActive(IsOpenTicketTask());
        m_SevenDayBlackCardTag.SetActive(IsOpenSevenDayBlackCard());
        // Repositioning the grid after the visibility changes closes the gaps left by hidden tags;
        // the scroll view is then reset to its start.
        m_TagGrid.Reposition();
        m_TagScrollView.ResetPosition();

        int cacheIndex = UIManager.GetCacheUIInfo();
        // Example: a cached 205 opens tab 2, the ticket task page. A cache of 0 or less falls back
        // to the entity card tab if tickets are open, otherwise to the seven-day tab.
        if (cacheIndex > 0)
        {
            int tabId = cacheIndex / 100;
            SetPanel(tabId);
        }
        else
        {
            if (IsOpenTicketTask())
            {
                SwitchEntityBlackCardPanel(null);
            }
            else
            {
                SwitchSevenDayBlackCardPanel(null);
            }
        }

    }

    private void OnEvent_BlackCard_GetTaskRewards(int id)
    {
        // Replies for a page that is not the last loaded one are dropped, since that page's panel
        // field may still be unset.
        if(LastLoadTabIndex == (int)TabType.TicketTask)
        {
            m_TicketTaskPanel.OnEvent_BlackCard_GetTaskRewards(id);
            RefreshRedPoint(1);
        }
    }

    private void OnEvent_BlackCard_GetFreeRewards(int id)
    {
        // Free, paid and total reward replies all go to the seven-day page and refresh red point
        // 2.
        if (LastLoadTabIndex == (int)TabType.SevenDayBlackCard)
        {
            m_SevenDayBlackCardPanel.OnEvent_BlackCard_GetFreeRewards(id);
            RefreshRedPoint(2);
        }        
    }
    private void OnEvent_BlackCard_GetPaidRewards(int id)
    {
        if (LastLoadTabIndex == (int)TabType.SevenDayBlackCard)
        {
            m_SevenDayBlackCardPanel.OnEvent_BlackCard_GetPaidRewards(id);
            RefreshRedPoint(2);
        }
    }
    private void OnEvent_BlackCard_GetTotalFreeRewards()
    {
        if (LastLoadTabIndex == (int)TabType.SevenDayBlackCard)
        {
            m_SevenDayBlackCardPanel.OnEvent_BlackCard_GetTotalFreeRewards();
            RefreshRedPoint(2);
        }
    }
    private void OnEvent_BlackCard_GetTotalPaidRewards()
    {
        if (LastLoadTabIndex == (int)TabType.SevenDayBlackCard)
        {
            m_SevenDayBlackCardPanel.OnEvent_BlackCard_GetTotalPaidRewards();
            RefreshRedPoint(2);
        }
    }
}
