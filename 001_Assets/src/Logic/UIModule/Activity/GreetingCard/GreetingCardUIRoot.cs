/*
 * Runs the greeting-card popup, which has three sub-panels behind a right-side tab strip and shows
 * a red dot on each tab. Setup runs from GetTabBtns: InitInspector builds the title bar and tabs,
 * Start opens the first tab, then UpdateRedPoint computes the dots. Tab selection, the send-card
 * request and red-point refresh all arrive as events, registered in RegisterEvent and removed in
 * UnRegisterEvent. InitPanel maps the 0-based TabType to a 1-based sub-panel index, and
 * InitPageOfCommond builds the panel component for that same index. Red-point state is read each
 * time from mission data, mission flags and the player's card list.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

class GreetingCardUIRoot : PopUIControl
{
    /// <summary>
    /// 贺卡主界面
    /// </summary>
    GreetingCardPanel m_GreetingCardPanel;
    /// <summary>
    /// 贺卡查看界面
    /// </summary>
    CheckCardsPanel m_CheckCardsPanel;
    /// <summary>
    /// 兑奖处
    /// </summary>
    GreetingGiftPanel m_GreetingGiftPanel;
    /// <summary>
    /// 右侧的选项卡
    /// </summary>
    UICommonRightDiamondTabs m_Tabs;
    /// <summary>
    /// Values are the tab indices passed to m_Tabs and received from Event_OnDiamondTabSelect;
    /// InitPanel adds one to each to get the sub-panel index.
    /// </summary>
    public enum TabType
    {
        GreetingCard = 0,   //贺卡
        CheckCards,         //查看贺卡
        GreetingGift        //领贺卡信物
    }
    protected override int SubPanelBaseId
    {
        get { return 3000; }
    }
    protected override bool IsCommonTabs => true;

    /// <summary>
    /// Order matters here: m_Tabs must exist before Start switches a tab and before UpdateRedPoint
    /// writes the dots.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
        //获取红点状态
        UpdateRedPoint();
    }

    protected void InitInspector()
    {
        AttributeList att = GetAttrList();
        // Game object slot 0 of the attribute list holds the title bar and slot 1 holds the tab
        // strip; the title is set up first because InitTabs receives it.
        UICommonTitle title = this.CheckAndAddComp<UICommonTitle>(att.m_lstGameObj[0]);
        title.Init(582, true, true, MONEYTYPE.MONEY_DIAMOND, MONEYTYPE.MONEY_BIND_DIAMOND, MONEYTYPE.MONEY_GOLD, MONEYTYPE.MONEY_END);
        m_Tabs = this.CheckAndAddComp<UICommonRightDiamondTabs>(att.m_lstGameObj[1]);
        m_Tabs.InitTabs(title);
    }
    private void Start()
    {
        InitPanel(0);
    }
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, InitPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowSendCardUI, SwitchSendCardUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGreetingCardRedPoint, UpdateRedPoint);
    }
    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, InitPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSendCardUI, SwitchSendCardUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGreetingCardRedPoint, UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
    /// <summary>
    /// Indices are 1-based and match the values InitPanel passes to SetPanelActiveOfCommond; any
    /// other index creates nothing. Each panel is attached with CheckAndAddComp, initialised with
    /// ProcessInit and then registered through AddCompentList.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        switch (nIndex)
        {
            case 1:
                m_GreetingCardPanel = this.CheckAndAddComp<GreetingCardPanel>(go, false);
                m_GreetingCardPanel.ProcessInit();
                AddCompentList(m_GreetingCardPanel);
                break;
            case 2:
                m_CheckCardsPanel = this.CheckAndAddComp<CheckCardsPanel>(go, false);
                m_CheckCardsPanel.ProcessInit();
                AddCompentList(m_CheckCardsPanel);
                break;
            case 3:
                m_GreetingGiftPanel = this.CheckAndAddComp<GreetingGiftPanel>(go, false);
                m_GreetingGiftPanel.ProcessInit();
                AddCompentList(m_GreetingGiftPanel);
                break;
        }
    }
    /// <summary>
    /// Reached both from Start and from Event_OnDiamondTabSelect. The tab highlight always
    /// switches, but an index outside TabType activates no sub-panel.
    /// </summary>
    private void InitPanel(int index)
    {
        m_Tabs.SwitchTab(index);
        switch ((TabType)index)
        {
            case TabType.GreetingCard:
                SetPanelActiveOfCommond(1);
                break;
            case TabType.CheckCards:
                SetPanelActiveOfCommond(2);
                break;
            case TabType.GreetingGift:
                SetPanelActiveOfCommond(3);
                break;
        }
    }

    /// <summary>
    /// Handler for Event_ShowSendCardUI: returns the view to the first tab, the card main panel.
    /// </summary>
    void SwitchSendCardUI()
    {
        InitPanel((int)TabType.GreetingCard);
    }
    /// <summary>
    /// 更新贺卡红点
    /// </summary>
    private void UpdateRedPoint()
    {
        bool sendRedPoint = CardsPanelRedPoint();
        bool readRedPoint = CheckCardsRedPoint();
        bool receiveRedPoint = CardGiftRedPoint();

        // Skips setting the dots when the tabs are not set up yet; the three checks above still
        // run.
        if (m_Tabs != null)
        {
            m_Tabs.SetRedPointState((int)TabType.GreetingCard, sendRedPoint);
            m_Tabs.SetRedPointState((int)TabType.CheckCards, readRedPoint);
            m_Tabs.SetRedPointState((int)TabType.GreetingGift, receiveRedPoint);
        }
    }
    /// <summary>
    /// True when cards are still held, or when today's send count has reached a milestone whose
    /// reward flag is not set. Example: 4 sent, with flag 1 set and flag 2 unset, gives false
    /// because 4 is below 5; with 5 sent it gives true.
    /// </summary>
    private bool CardsPanelRedPoint()
    {
        //是否有贺卡未发送
        int cardNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDItem_CurCard);
        if (cardNum > 0)
        {
            return true;
        }

        int sendCardPlayNum = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDItem_TodaySendCards);
        if (sendCardPlayNum >= 3 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMDItembool_CardIsGot1))
        {
            return true;
        }
        if (sendCardPlayNum >= 5 && !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMDItembool_CardIsGot2))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True as soon as one card in the player's list is unopened; a null or empty list gives false.
    /// </summary>
    private bool CheckCardsRedPoint()
    {
        List<SMDGreetingCard> CardList = GameManager.gameManager.PlayerDataPool.GreetingCardList;
        if (CardList != null && CardList.Count != 0)
        {
            for (int i = 0; i < CardList.Count; ++i)
            {
                if (CardList[i].IsOpened == false)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// The exchange tab shows a dot until mission flag CardIsGot3 is set.
    /// </summary>
    private bool CardGiftRedPoint()
    {
        return !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.eMDItembool_CardIsGot3);
    }
}
