/*
 * Popup shell for the JiLing screen, with two diamond tabs: the explore map (0) and the talent
 * tree (1). GetTabBtns sets up the title bar and tabs, then opens the tab saved in the UI cache.
 * Pages get their logic component only when the base class asks for them through
 * InitPageOfCommond. Red-dot events keep both tab badges current, and the attribute-show event
 * jumps to the tree.
 */
using Shark;
using UnityEngine;

public class JiLingUILogic : PopUIControl
{
    private JiLingExploreMapUILogic m_ExploreMapPanel;
    private JiLingTreeUILogic m_treePanel;
    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_rightTabs;
    enum TabType
    {
        Map = 0,
        Tree,
    }

    private JiLingData mJiLingData { get { return GameManager.gameManager.PlayerDataPool.JiLingData ; } }
    /// <summary>
    /// Base id that sub-panels of this popup are numbered from.
    /// </summary>
    protected override int SubPanelBaseId { get { return (int)UIConfig.JiLingUISubPanel_Base; } }
    protected override bool IsCommonTabs { get { return true; } }
    protected override void GetTabBtns()
    {
        // MainPanel must be set and InitInspector must run before Start, because Start switches
        // tabs through m_rightTabs.
        this.MainPanel = transform.Find("MainPanel");
        this.InitInspector();
        this.Start();
        UpdateRedPoint();
    }

    void InitInspector()
    {
        var properties = GetAttrList().m_lstGameObj;
        m_title = this.CheckAndAddComp<UICommonTitle>(properties[0]);
        m_rightTabs = this.CheckAndAddComp<UICommonRightDiamondTabs>(properties[1]);
        m_title.Init((int)FunctionUnLock.FunctionID.eFunctionID_JILINGSYSTEM,
            true,
            true,
            MONEYTYPE.MONEYTYPE_Prestige,
            MONEYTYPE.MONEYTYPE_Soul,
            MONEYTYPE.MONEYTYPE_JingHun);
        m_rightTabs.InitTabs(m_title);
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingAttrShowType, SelectTree);
    }
    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingAttrShowType, SelectTree);
    }

    void Start()
    {
        var cache = UIManager.GetCacheUIInfo();
        // The last digit of the cached value selects the tab; for example, 21 gives tab 1 (Tree).
        // A negative cache gives a negative remainder in C#, which falls back to Map.
        int tabIndex = cache % 10;
        if (tabIndex >= 0)
        {
            SwitchTab(tabIndex);
        }
        else
        {
            SwitchTab((int)TabType.Map);
        }
    }
    void SelectTree()
    {
        SwitchTab((int)TabType.Tree);
    }

    /// <summary>
    /// 初始化子页面
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="go"></param>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // Called per page, and a null page is ignored. Each page gets its logic component, is
        // initialised with no argument and is added to the component list.
        if (go == null)
            return;
        switch(nIndex)
        {
            case (int)TabType.Map:
                m_ExploreMapPanel = this.CheckAndAddComp<JiLingExploreMapUILogic>(go, false);
                m_ExploreMapPanel.ProcessInit(null);
                AddCompentList(m_ExploreMapPanel);
                break;
            case (int)TabType.Tree:
                m_treePanel = this.CheckAndAddComp<JiLingTreeUILogic>(go, false);
                m_treePanel.ProcessInit(null);
                AddCompentList(m_treePanel);
                break;
        }
    }

    public void UpdateRedPoint()
    {
        m_rightTabs.SetRedPointState((int)TabType.Map, mJiLingData.CheckBoxRedPoint());
        // The Tree badge lights when any of the checks behind the tree page's node dots is true.
        bool tianfu = mJiLingData.BTianMingEnough() || mJiLingData.TianMingDecom() || mJiLingData.QiLiCanGongMing() || 
            mJiLingData.QiLiCanLevelUp() || mJiLingData.QiLingDec() || mJiLingData.HasEnoughAddAttrItem() || mJiLingData.CheckJingJieRedPoint() || mJiLingData.CheckWuHunRedPoint();
        m_rightTabs.SetRedPointState((int)TabType.Tree, tianfu);
    }

    void SwitchTab(int tabIndex)
    {
        m_rightTabs.SwitchTab(tabIndex);
		switch ((TabType)tabIndex){
            case TabType.Map:
                SetPanelActiveOfCommond(0);
                break;
            case TabType.Tree:
                SetPanelActiveOfCommond(1);
                break;
        }

        // Stores the chosen tab so Start can reopen it next time.
        UIManager.AddCacheUIInfo(tabIndex);
        m_rightTabs.SwitchTab(tabIndex);
    }
}
