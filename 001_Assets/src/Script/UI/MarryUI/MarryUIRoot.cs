/*
 * Drives the tabbed marriage window with four tabs. Tab index i, from the MarryTabType enum, maps
 * to sub-panel id i + 1. GetTabBtns sets up the title and tabs, then Start syncs friends, creates
 * one FakeObject and opens the cached tab or tab 0. Event_OnDiamondTabSelect switches tabs through
 * InitPanel. The Info, XinWu and GiftBox panels all get the same FakeObject, which is hidden when
 * the window is destroyed.
 */
using UnityEngine;
using GCGame;
using Games.GlobeDefine;
using Shark;
using Games.LogicObj;
using Games.Item;
using Games.Map;
using Games.Operation;
using Games.Chat;

class MarryUIRoot : PopUIControl
{
    private MarryInfoUILogic m_MarryInfoPanel;
    private MarryXinWuUILogic m_MarryXinWuPanel;
    private MarryCopySceneUILogic m_MarryCopyScenePanel;
    private MarryGiftBoxUILogic m_MarryGiftBoxPanel;

    private UICommonRightDiamondTabs m_Tabs;
    private GameObject m_Bg1;
    private GameObject m_Bg2;
    Games.FakeObject.FakeObject m_FakeObj;

    public enum MarryTabType
    {
        Info,
        XinWu,
        CopyScene,
        GiftBox,
    }
    protected override int SubPanelBaseId { get { return (int)EUIBaseID.UI_MarryUI; } }

    protected override bool IsCommonTabs { get { return true; } }

    /// <summary>
    /// The order matters: InitInspector must set m_Tabs before Start's InitPanel calls SwitchTab
    /// and before UpdateRedPoint sets the red points.
    /// </summary>
    protected override void GetTabBtns()
    {

        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
        UpdateRedPoint();

        
    }

    protected void InitInspector()
    {
        AttributeList vAttrList = GetAttrList();
        // The title is built first because InitTabs takes it as an argument. Game objects 0–3 must
        // be the title, tabs and the two backgrounds, in that order.
        UICommonTitle title = CheckAndAddComp<UICommonTitle>(vAttrList.m_lstGameObj[0]);
        title.Init((int)EUIType.EUIType_Marry, true, false, MONEYTYPE.MONEYTYPE_COIN, MONEYTYPE.MONEYTYPE_RWBYD);
      
        m_Tabs = CheckAndAddComp<UICommonRightDiamondTabs>(vAttrList.m_lstGameObj[1]);
        m_Tabs.InitTabs(title);
        m_Bg1 = vAttrList.m_lstGameObj[2];
        m_Bg2 = vAttrList.m_lstGameObj[3];
    }

    void Start()
    {
        CG_SyncFriends vMessage = new CG_SyncFriends();
        NetworkSystem.Instance.SendMessage(vMessage);

        // Created before the first InitPanel, because InitPageOfCommond hands this instance to the
        // panels it builds.
        m_FakeObj = new Games.FakeObject.FakeObject();

        // A negative cached value opens the Info tab (index 0).
        int tabIndex = UIManager.GetCacheUIInfo();
        if (tabIndex >= 0)
            InitPanel(tabIndex);
        else
            InitPanel(0);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.InitPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMarryTabRedPoint, this.UpdateRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, this.InitPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMarryTabRedPoint, this.UpdateRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        if(m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj();
        }
    }

    /// <summary>
    /// nIndex is 1-based (enum value + 1). CopyScene gets no FakeObject; unknown ids are ignored.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        switch (nIndex)
        {
            case (int)MarryTabType.Info + 1:
                m_MarryInfoPanel = CheckAndAddComp<MarryInfoUILogic>(go, false);
                m_MarryInfoPanel.m_FakeObj = m_FakeObj;
                m_MarryInfoPanel.ProcessInit();
                AddCompentList(m_MarryInfoPanel);
                break;
            case (int)MarryTabType.XinWu + 1:
                m_MarryXinWuPanel = CheckAndAddComp<MarryXinWuUILogic>(go, false);
                m_MarryXinWuPanel.m_FakeObj = m_FakeObj;
                m_MarryXinWuPanel.ProcessInit();
                AddCompentList(m_MarryXinWuPanel);
                break;
            case (int)MarryTabType.CopyScene + 1:
                m_MarryCopyScenePanel = CheckAndAddComp<MarryCopySceneUILogic>(go, false);
                m_MarryCopyScenePanel.ProcessInit();
                AddCompentList(m_MarryCopyScenePanel);
                break;
            case (int)MarryTabType.GiftBox + 1:
                m_MarryGiftBoxPanel = CheckAndAddComp<MarryGiftBoxUILogic>(go, false);
                m_MarryGiftBoxPanel.m_FakeObj = m_FakeObj;
                m_MarryGiftBoxPanel.ProcessInit();
                AddCompentList(m_MarryGiftBoxPanel);
                break;
            default:
                break;
        }

        
    }

    void InitPanel(int index)
    {
        m_Tabs.SwitchTab(index);

        // Background 1 shows only for the Info tab; every other index shows background 2.
        ShowBg1(index == 0);

        // An index outside the enum still switches the tab and background but activates no panel.
        switch (index)
        {
            case (int)MarryTabType.Info:
                SetPanelActiveOfCommond((int)MarryTabType.Info + 1);
                break;
            case (int)MarryTabType.XinWu:
                SetPanelActiveOfCommond((int)MarryTabType.XinWu + 1);
                break;
            case (int)MarryTabType.CopyScene:
                SetPanelActiveOfCommond((int)MarryTabType.CopyScene + 1);
                break;
            case (int)MarryTabType.GiftBox:
                SetPanelActiveOfCommond((int)MarryTabType.GiftBox + 1);
                break;
        }
    }

    void ShowBg1(bool bShow)
    {
        m_Bg1.SetActive(bShow);
        m_Bg2.SetActive(!bShow);
    }

    /// <summary>
    /// Red points use the 0-based enum index, unlike the +1 panel ids. If m_Tabs is not set yet,
    /// the states are computed but not applied.
    /// </summary>
    void UpdateRedPoint()
    {
        bool bIsShowXinWuRemind = GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryXinWuRedPoint();
        bool bIsShowGiftBoxRemind = GameManager.gameManager.PlayerDataPool.MarryBaseData.CanShowMarryGiftBoxRedPoint();
        if (m_Tabs != null)
        {
            m_Tabs.SetRedPointState((int)MarryTabType.XinWu, bIsShowXinWuRemind);
            m_Tabs.SetRedPointState((int)MarryTabType.GiftBox, bIsShowGiftBoxRemind);
        }
    }
}
