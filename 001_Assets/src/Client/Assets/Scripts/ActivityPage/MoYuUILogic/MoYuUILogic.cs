/*
 * Runs a pop-up with a racing tab and a notice tab under a common title bar and a right-hand tab
 * strip. GetTabBtns sets it up in order: it finds MainPanel, builds the title and tabs, opens the
 * starting tab, sets the red point, enables the pop-up and requests the XingYu data. Each tab's
 * page component is added and initialised when InitPageOfCommond is called for that index.
 */
using UnityEngine;

public class MoYuUILogic : PopUIControl
{
    public enum TabType
    {
        Racing,     //竞赛页面                        
        Notice,     //公告
    }

    private ShenYuData m_ShenYuData { get { return GameManager.gameManager.PlayerDataPool.ShenYuData; } }

    //子节点界面
    private RacingMainUILogic m_RacingMainUILogic;
    private MoYuNoticePanel m_MoYuNotice;

    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_rightTabs;

    /// <summary>
    /// The title and the tab strip come from attribute slots 0 and 1. The title is initialised
    /// before it is handed to InitTabs.
    /// </summary>
    private void InitInspector()
    {
        var attrList = GetAttrList().m_lstGameObj;
        m_title = this.CheckAndAddComp<UICommonTitle>(attrList[0]);
        m_rightTabs = this.CheckAndAddComp<UICommonRightDiamondTabs>(attrList[1]);

        m_title.Init(863, true, true, Shark.MONEYTYPE.MT_YINLIANG, Shark.MONEYTYPE.MT_MOJING, Shark.MONEYTYPE.RMT_HUNXIN, Shark.MONEYTYPE.RMT_SAVED_MONEY);

        m_rightTabs.InitTabs(this.m_title);
    }

    /// <summary>
    /// 初始化页面索引信息
    /// </summary>
    protected override int SubPanelBaseId => 20001;

    protected override bool IsCommonTabs => true;

    protected override void RegisterEvent()
    {
        // Both the tab strip's select event and the open-tab event go to SwitchTab.
        // UnRegisterEvent removes the same three handlers.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenMoYuUITab, SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenMoYuUITab, SwitchTab);
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");

        InitInspector();

        // Start and UpdateRedPoint both use m_rightTabs, so they have to run after InitInspector.
        Start();
        UpdateRedPoint();

        OnEnable();
        SendXingYuDataCG();
    }

    private void Start()
    {
        // Only the last digit of the cached value picks the tab, so 11 gives 1, the notice tab. In
        // C# a negative cached value leaves a negative remainder, which falls back to tab 0.
        var nTabIndex = UIManager.GetCacheUIInfo() % 10;
        if (nTabIndex >= 0)
        {
            this.SwitchTab(nTabIndex);
        }
        else
        {
            this.SwitchTab(0);
        }
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // A null page object returns early, so its index is not cached.
        if (go == null)
        {
            return;
        }

        // An index other than the two tab values adds no component but is still cached below.
        switch (nIndex)
        {
            case (int)TabType.Racing:
                m_RacingMainUILogic = this.CheckAndAddComp<RacingMainUILogic>(go);
                m_RacingMainUILogic.ProcessInit();
                AddCompentList(m_RacingMainUILogic);
                break;
            case (int)TabType.Notice:
                m_MoYuNotice = this.CheckAndAddComp<MoYuNoticePanel>(go);
                m_MoYuNotice.ProcessInit();
                AddCompentList(m_MoYuNotice);
                break;
        }
        UIManager.AddCacheUIInfo(nIndex);
    }

    public void UpdateRedPoint()
    {
        // Only the racing tab carries a red point, and its state is read from the ShenYu data.
        m_rightTabs.SetRedPointState((int)TabType.Racing, m_ShenYuData.RacingRewardRedPoint());
    }

    private void SwitchTab(int tabIndex)
    {
        m_rightTabs.SwitchTab(tabIndex);
        // The tab strip is switched for any index, but a page is activated only for the two known
        // tab values.
        switch ((TabType)tabIndex)
        {
            case TabType.Racing:
                SetPanelActiveOfCommond((int)TabType.Racing);
                break;
            case TabType.Notice:
                SetPanelActiveOfCommond((int)TabType.Notice);
                break;
        }
    }

    void SendXingYuDataCG()
    {
        LogModule.DebugLog("SendXingYuDataCG");
        Shark.CG_XingYuData_Ask req = new Shark.CG_XingYuData_Ask();
        Shark.NetworkSystem.Instance.SendMessage(req);
    }
}
