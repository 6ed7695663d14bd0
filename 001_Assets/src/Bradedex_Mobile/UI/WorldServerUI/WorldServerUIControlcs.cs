/*
 * Hosts a popup window of tabbed sub-panels around a common title bar and a right-side tab strip.
 * GetTabBtns finds the main panel, builds the title and tabs, then opens the tab cached by
 * UIManager. Tab switches arrive through events, from OnOpenUI or from tab selection, and activate
 * sub-panel tab+1. InitPageOfCommond attaches the matching logic component when a sub-panel object
 * is supplied. A red point is kept only on the QingXuanBattle tab and is refreshed when
 * battlefield sync events fire.
 */
using Games.GlobeDefine;
using UnityEngine;

public class WorldServerUIControlcs : PopUIControl
{
    private AttributeList m_attrlist;

    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_tabs;

    protected override int SubPanelBaseId => 5000;

    protected override bool IsCommonTabs { get { return true; } }

    /// <summary>
    /// InitInspector must run before Start, since Start switches m_tabs, which InitInspector
    /// creates.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
    }

    public void InitInspector()
    {
        m_attrlist = GetAttrList();
        m_title = CheckAndAddComp<UICommonTitle>(m_attrlist.m_lstGameObj[0]);
        m_title.Init((int)StrDictTable.E_StrId.XIANMO_OPEN_TIME_STR, true, true, Shark.MONEYTYPE.MONEYTYPE_GM, Shark.MONEYTYPE.MONEYTYPE_GOLD, Shark.MONEYTYPE.MONEYTYPE_TREE, Shark.MONEYTYPE.MONEYTYPE_GUILD);
        m_tabs = CheckAndAddComp<UICommonRightDiamondTabs>(m_attrlist.m_lstGameObj[1]);

        // Closing through the title hides the main panel and then removes every tab.
        m_title.closeCallBack = CloseBtnOnClick;

        m_tabs.InitTabs(m_title);
    }

    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    private void Start()
    {
        // Only the last decimal digit of the cached value picks the tab; for example, 23 gives tab
        // 3. A negative cached value gives a negative or zero remainder in C#, so -7 falls back to
        // tab 0.
        var pageIndex = UIManager.GetCacheUIInfo() % 10;
        if (pageIndex >= 0)
        {
            SwitchTabByInit(pageIndex, true);
        }
        else
        {
            SwitchTabByInit(0, true);
        }
    }

    /// <summary>
    /// Only the QingXuanBattle tab has a red point, and nothing happens before m_tabs exists.
    /// </summary>
    protected override void InitRedPointFunc()
    {
        if (m_tabs != null)
        {
            m_tabs.SetRedPointState((int)Games.GlobeDefine.GameDefine_Globe.WorldServerUITag.QingXuanBattle, GameManager.gameManager.UpAndRedPointManager.CheckCSQingXuanRedPoint());
        }
    }

    /// <summary>
    /// Other indices, including the default -1, are ignored.
    /// </summary>
    protected override void RefreshRedPoint(int index = -1)
    {
        if (index == (int)Games.GlobeDefine.GameDefine_Globe.WorldServerUITag.QingXuanBattle && m_tabs != null)
        {
            m_tabs.SetRedPointState(index, GameManager.gameManager.UpAndRedPointManager.CheckCSQingXuanRedPoint());
        }
    }

    /// <summary>
    /// Both the open event and tab selection go through SwitchTab, and UnRegisterEvent must remove
    /// the same three handlers.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnOpenWorldServerUI, SwitchTab);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GC_SyncBattlefield, SetRedQingXuanShow);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnOpenWorldServerUI, SwitchTab);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GC_SyncBattlefield, SetRedQingXuanShow);
        m_attrlist = null;
    }

    private void SwitchTabByInit(int type, bool isInit = false)
    {
        // The int is cast without a range check; a value no case matches still switches the tab in
        // m_tabs but activates no sub-panel.
        var classType = (GameDefine_Globe.WorldServerUITag)type;
        SetActiveContentTab(classType, isInit);
    }

    private void SwitchTab(int info)
    {
        var classType = (GameDefine_Globe.WorldServerUITag)info;
        SetActiveContentTab(classType);
    }

    /// <summary>
    /// Every listed case calls SetPanelActiveOfCommond with the same tab+1 index, and isInit is not
    /// read here.
    /// </summary>
    private void SetActiveContentTab(GameDefine_Globe.WorldServerUITag tabIndex, bool isInit = false)
    {
        this.m_tabs.SwitchTab((int)tabIndex);
        switch (tabIndex)
        {
            case GameDefine_Globe.WorldServerUITag.XianYu:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.WanMoDao:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.Notice:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.YiLuoZhanJing:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.DorveraFaMoKu:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.QingXuanBattle:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
            case GameDefine_Globe.WorldServerUITag.TaiChuGuKuang:
                {
                    //这里一定要+1，因为m_subpanelMap【0】为该界面的MainPanel，否则会造成子界面错误
                    SetPanelActiveOfCommond((int)tabIndex + 1);
                }
                break;
        }
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // Undoes the +1 offset: panel 1 gets WorldServerUILogic, 2 ManMoDaoUILogic, 3
        // YiLuoZhanJingUILogic, 4 QingXuanBattleUILogic, 5 TaiChuGuKuang, 6 WorldNoticeUILogic and
        // 7 DorveraFaMoKu. Panel 0, the main panel, and any other index get no component.
        switch (nIndex - 1)
        {
            default:
                return;
            case 0:
                {
                    var worldServerUILogic = CheckAndAddComp<WorldServerUILogic>(go);
                    AddCompentList(worldServerUILogic);
                }
                break;
            case 1:
                {
                    var worldServerUILogic = CheckAndAddComp<ManMoDaoUILogic>(go);
                    AddCompentList(worldServerUILogic);
                }
                break;
            case 5:
                {
                    var worldNoticeUILogic = CheckAndAddComp<WorldNoticeUILogic>(go);
                    AddCompentList(worldNoticeUILogic);
                }
                break;
            case 2:
                {
                    var worldNoticeUILogic = CheckAndAddComp<YiLuoZhanJingUILogic>(go);
                    AddCompentList(worldNoticeUILogic);
                }
                break;
            case 6:
                {  
                    var worldNoticeUILogic = CheckAndAddComp<DorveraFaMoKu>(go);
                    AddCompentList(worldNoticeUILogic);
                }
                break;
            case 3:
                {
                    var qingXuanBattleLogic = CheckAndAddComp<QingXuanBattleUILogic>(go);
                    AddCompentList(qingXuanBattleLogic);
                }
                break;

            case 4:
                {
                    var tchuGuKuang = CheckAndAddComp<TaiChuGuKuang>(go);
                    AddCompentList(tchuGuKuang);
                }
                break;
        }
    }

    /// <summary>
    /// param[0] must hold a boxed int tab value; it is forwarded as the event argument that
    /// SwitchTab receives once the window has registered.
    /// </summary>
    public static void OnOpenUI(bool bSucc, object[] param)
    {
        //super important for tab skip
        CEventManager.Instance.FireEvent<int>(EEventType.Event_OnOpenWorldServerUI, (int)param[0]);
    }

    /// <summary>
    /// Handler for battlefield sync that rechecks the QingXuanBattle red point.
    /// </summary>
    private void SetRedQingXuanShow()
    {
        RefreshRedPoint((int)Games.GlobeDefine.GameDefine_Globe.WorldServerUITag.QingXuanBattle);
    }
}
