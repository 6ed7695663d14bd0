/*
 * Runs a diamond screen whose four sub-pages (inlay, tempering, dismantle and resonance, per the
 * field comments) are built in InitPageOfCommond and shown one at a time. Setup runs through
 * GetTabBtns: the title and tab strip are wired first, then the cached tab is opened, red points
 * are refreshed and event handlers are registered. After that, tab-select events drive SwitchTab,
 * which maps a tab index to a page id, and red-point events re-query the player's inlay data to
 * mark tabs 0, 1 and 3.
 */
using UnityEngine;


public class DiamondMainPanel: PopUIControl
{
   
    private UICommonTitle title; // 界面主题
    private UICommonRightDiamondTabs tabs; // TAB键

    
    private GameObject m_MainPanel;
    protected override int SubPanelBaseId { get { return 10000; } }
    protected override bool IsCommonTabs { get { return true; } }

    
    private InlayPanel m_InlayPanel; // 镶嵌面板
    private DiamondCuiLianLogic m_CuiLianPanel; // 锤炼
    private DiaChaiJie         m_ChaiJiePanel;// 拆解
    private DiaGongZhen        m_GongZhenPanel;// 共振
    
    #region 方法(OnEnable...Order->Initinpsector,Awake,Start.)

    /// <summary>
    /// Order matters: InitInspector must fill title and tabs before Start, because SwitchTab calls
    /// tabs.SwitchTab without a null check; OnEnable is called directly so the events are
    /// registered only once setup is done.
    /// </summary>
    protected override void GetTabBtns()
    {
        
        MainPanel = transform.Find("MainPanel");
        InitInspector();

        Start();
        UpdateRedPoint();
        OnEnable();
    }

    private void InitInspector()
    {
        AttributeList owner = this.GetAttrList();
        // Slots 0, 1 and 2 of the attribute list must hold the title, the tab strip and the main
        // panel.
        title = CheckAndAddComp<UICommonTitle>(owner.m_lstGameObj[0], true, null);
        tabs = CheckAndAddComp<UICommonRightDiamondTabs>(owner.m_lstGameObj[1], true, null);
        m_MainPanel = owner.m_lstGameObj[2];
        title.Init(625, true, true, Shark.MONEYTYPE.MONEYTYPE_DIAMOND, Shark.MONEYTYPE.MONEYTYPE_UNBIND_DIMOND, (Shark.MONEYTYPE) 1, (Shark.MONEYTYPE) (-1));
        title.SetMoney(Shark.MONEYTYPE.MONEYTYPE_DIAMOND, Shark.MONEYTYPE.MONEYTYPE_UNBIND_DIMOND, (Shark.MONEYTYPE)1, (Shark.MONEYTYPE)(-1), (Shark.MONEYTYPE)(-1));

        // 初始化标题、分页条
        tabs.InitTabs(title, false); // 标签

    }

    public override void OnEnable()
    {
        // Each handler registered here is removed in OnDisable with the same delegate, so
        // registration and removal stay paired.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DiamondRedPoint, UpdateRedPoint);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DiamondRedPoint, UpdateRedPoint);
    }

    void Start()
    {
        // The tab comes from the last decimal digit of the cached UI info, so 23 opens tab 3; a
        // negative cache value gives a negative remainder in C# (-7 % 10 is -7), which falls back
        // to tab 0.
        int tabIndex = UIManager.GetCacheUIInfo() % 10;
        if(tabIndex>=0)
        {
            SwitchTab(tabIndex);
        }
        else
        {
            SwitchTab(0);
        }
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // A null page object is ignored, and indices outside 1 to 4 create nothing; each page is
        // attached, initialised with null and added to the component list.
        if(go==null)
        {
            return;
        }
        switch(nIndex)
        {
            case 1:
                m_InlayPanel = CheckAndAddComp<InlayPanel>(go, false, null);
                m_InlayPanel.ProcessInit(null);
                AddCompentList(m_InlayPanel);
                break;
            case 2:
                m_CuiLianPanel = CheckAndAddComp<DiamondCuiLianLogic>(go, false, null);
                m_CuiLianPanel.ProcessInit(null);
                AddCompentList(m_CuiLianPanel);
                break;
            case 3:
                m_ChaiJiePanel = CheckAndAddComp<DiaChaiJie>(go, false, null);
                m_ChaiJiePanel.ProcessInit(null);
                AddCompentList(m_ChaiJiePanel);
                break;
            case 4:
                m_GongZhenPanel = CheckAndAddComp<DiaGongZhen>(go, false, null);
                m_GongZhenPanel.ProcessInit(null);
                AddCompentList(m_GongZhenPanel);
                break;
        }
    }

    #endregion


    #region 红点显示
    /// <summary>
    /// 更新 红点提示
    /// </summary>
    private void UpdateRedPoint()
    {
        // Only tabs 0, 1 and 3 get red points, and tab 2 has no check; all three checks read the
        // same inlay data object.
        CheckInlayRedPoint();
        CheckCuiLianRedPoint();
        CheckGongZhenRedPoint();

      
    }
    /// <summary>
    /// 镶嵌
    /// </summary>
    private void CheckInlayRedPoint()
    {
        bool bFlag = GameManager.gameManager.PlayerDataPool.m_inlayData.CheckShowHints();
        ShowInlayRedPoint(bFlag);
    }
    /// <summary>
    /// 锤炼
    /// </summary>
    private void CheckCuiLianRedPoint()
    {
        bool bFlag = GameManager.gameManager.PlayerDataPool.m_inlayData.CheckCuiLianRedPoint();
        // tabs is null until InitInspector has run, so a red-point event that arrives before setup
        // is dropped.
        if (tabs != null) // 界面刚开始，还没分页面
            tabs.SetRedPointState(1, bFlag);
    }
    /// <summary>
    /// 共振
    /// </summary>
    private void CheckGongZhenRedPoint()
    {
        bool bFlag = GameManager.gameManager.PlayerDataPool.m_inlayData.CheckGongZhenRedPoint();
        ShowGongZhenRedPoint(bFlag);
    }
    /// <summary>
    /// 控制显示镶嵌的红点
    /// </summary>
    /// <param name="bFlag"></param>
    private void ShowInlayRedPoint(bool bFlag)
    {
        if (tabs != null)
        {
            tabs.SetRedPointState(0, bFlag);
        }
    }
    /// <summary>
    /// 控制显示共振的红点
    /// </summary>
    /// <param name="bFlag"></param>
    private void ShowGongZhenRedPoint(bool bFlag)
    {
        if (tabs != null)
        {
            tabs.SetRedPointState(3, bFlag);
        }
    }
    #endregion

    #region 切换面板
    /// <summary>
    /// 切换页面
    /// </summary>
    /// <param name="tabIndex"></param>
    private void SwitchTab(int tabIndex)
    {
        // 设置切换标签可见、可交互
        tabs.SwitchTab(tabIndex);
        // 因为面板是分开的，所以得先关闭其他面板，再显示需要的面板
        switch (tabIndex)
        {
            // Tab index n opens page n+1, matching the ids built in InitPageOfCommond; any other
            // index only updates the tab strip.
            case 0:
                SetPanelActiveOfCommond(1);
                break;
            case 1:
                SetPanelActiveOfCommond(2);
                break;
            case 2:
                SetPanelActiveOfCommond(3);
                break;
            case 3:
                SetPanelActiveOfCommond(4);
                break;
    
        }
    }
    #endregion

}
