/// <summary>
/// 兽魂界面
/// </summary>
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hosts the three-page pop-up for shen shou units, their strengthening and the shou huang xi page,
/// and routes every page change through SwitchPanelActiveById. GetTabBtns binds the title bar and
/// right-side diamond tabs, refreshes the tab red points, then runs Start, which reopens the page
/// recorded in the UI cache. Pages are keyed two ways: ShenShouTabType values 1 to 3 pick page
/// components, while zero-based ids 0 to 2 drive the tab strip, the red points and the cache.
/// Events registered while the panel is active let other UI switch pages, refresh red points or
/// open the strengthen page on a chosen unit.
/// </summary>
public class ShenShouUIRoot : PopUIControl
{
    protected override int SubPanelBaseId { get { return 2900; } }

    private AttributeList m_attrlist;
    //标题
    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_rightTabs;

    //兽魂
    private ShenShouUnitUILogic m_unitUi;
    //装备
    private ShenShouEquipUILogic m_equipUi;
    //兽皇系
    private ShenShouHuangXiLogic m_shouHuangXiUi;

    /// <summary>
    /// Set by ShowAddSelectCountPanel; while true, each tab code written to the UI cache ends in 1
    /// instead of 0.
    /// </summary>
    private bool m_isOpenAddShenShouCountPanel = false;

    protected override bool IsCommonTabs { get { return true; } }

    private ShenShouData ShenShouData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ShenShouData;
        }
    }

    public enum ShenShouTabType
    {
        /// <summary>
        /// 兽魂
        /// </summary>
        ShenShou=1,
        /// <summary>
        /// 强化
        /// </summary>
        Strengthen = 2,
        /// <summary>
        /// 兽皇系
        /// </summary>
        ShouHuangXi = 3
    }

    /// <summary>
    /// Receives the one-based ShenShouTabType value, attaches that page's logic component to go,
    /// adds it to the component list and initialises it; a null go or a value outside 1 to 3 does
    /// nothing.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
            return;
        switch (nIndex)
        {
            case (int)ShenShouTabType.ShenShou:
                m_unitUi = CheckAndAddComp<ShenShouUnitUILogic>(go, false);
                AddCompentList(m_unitUi);
                m_unitUi.ProcessInit();
                break;
            case (int)ShenShouTabType.Strengthen:
                m_equipUi = CheckAndAddComp<ShenShouEquipUILogic>(go, false);
                AddCompentList(m_equipUi);
                m_equipUi.ProcessInit();
                break;
            case (int)ShenShouTabType.ShouHuangXi:
                m_shouHuangXiUi = CheckAndAddComp<ShenShouHuangXiLogic>(go, false);
                AddCompentList(m_shouHuangXiUi);
                m_shouHuangXiUi.ProcessInit();
                break;
            default:
                break;
        }
    }

    protected override void GetTabBtns()
    {
        this.MainPanel = this.transform;

        // InitBind has to run before the red-point refresh and Start, because both reach the tab
        // strip through m_rightTabs, which InitBind creates.
        InitBind();
        UpdateRedPoint();

        this.OnEnable();
        this.Start();
    }

    private void Start()
    {
        //记录打开打开界面
        int nType = UIManager.GetCacheUIInfo() / 10;
        if (nType >= 0)
        {
            SwitchTab( nType );
        }
        else
        {
            SwitchPanelActiveById((int)ShenShouTabType.ShenShou - 1);
        }
    }
    protected override void RegisterEvent()
    {
        // Each registration here is paired with an unregistration in UnRegisterEvent using the
        // same type arguments and handler, so the two lists must be changed together.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.RegisterEvent<int,  int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenShouRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_OpenShenShouStrengthenPanel, ShowShenShouStrengPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowAddSelectCountPanel, ShowAddSelectCountPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.UnRegisterEvent<int,int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenShouRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_OpenShenShouStrengthenPanel, ShowShenShouStrengPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAddSelectCountPanel, ShowAddSelectCountPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);
    }

    /// <summary>
    /// 绑定
    /// </summary>
    private void InitBind()
    {
        m_attrlist = GetAttrList();
        // The attribute list must hold the title bar at index 2 and the right-side tabs at index
        // 3.
        List<GameObject> objlist = m_attrlist.m_lstGameObj;

        m_title = CheckAndAddComp<UICommonTitle>(objlist[2], true);
        m_title.Init(341,
            true,
            true,
            Shark.MONEYTYPE.DIAMOND,
            Shark.MONEYTYPE.COIN,
            Shark.MONEYTYPE.COPPER);
        m_title.closeCallBack += OnCloseBtnClick;

        m_rightTabs = CheckAndAddComp<UICommonRightDiamondTabs>(objlist[3], true);
        m_rightTabs.InitTabs(m_title,false);
    }

    /// <summary>
    /// Takes a zero-based tab id and activates the page whose type is id + 1; ids other than 0 to 2
    /// change no page but are still cached and still passed to the tab strip.
    /// </summary>
    private void SwitchPanelActiveById(int id)
    {
        switch (id)
        {
            case (int)ShenShouTabType.ShenShou - 1:
                SetPanelActiveOfCommond((int)ShenShouTabType.ShenShou);
                break;
            case (int)ShenShouTabType.Strengthen - 1:
                SetPanelActiveOfCommond((int)ShenShouTabType.Strengthen);
                break;
            case (int)ShenShouTabType.ShouHuangXi - 1:
                SetPanelActiveOfCommond((int)ShenShouTabType.ShouHuangXi);
                break;
        }

        // Example: id 1 with the add-count flag set caches (1 + 1) * 10 + 1 = 21.
        int nTabId = (id + 1) * 10;
        if (m_isOpenAddShenShouCountPanel)
            nTabId += 1;
        UIManager.AddCacheUIInfo(nTabId);

        if (m_rightTabs != null)
            m_rightTabs.SwitchTab(id);
    }


    private void SwitchPanelActiveByIdSound(int id)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SwitchPanelActiveById(id);
    }

    /// <summary>
    /// 显示标签的红点
    /// </summary>
    private void ShowTabRedPoint(int indexId,bool isShow)
    {
        // indexId is the zero-based tab id, the same numbering UpdateRedPoint uses.
        if (m_rightTabs != null)
            m_rightTabs.SetRedPointState(indexId,isShow);
    }

    public void OnCloseBtnClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        SetMainPanelClose();
        RemoveAllTab();
    }

    /// <summary>
    /// 功能标签切换
    /// </summary>
    /// <param name="nTableId"></param>
    private void SwitchTab(int nTableId)
    {
        // Only the last digit counts, so raw tab types and composite codes both work: 23 becomes
        // 3, the shou huang xi page, and any digit other than 1 to 3, including 0, falls to the
        // shen shou page.
        nTableId = nTableId % 10;
        switch (nTableId)
        {
            case (int)ShenShouTabType.ShenShou:
            default:
                SwitchPanelActiveById((int)ShenShouTabType.ShenShou - 1);
                break;
            case (int)ShenShouTabType.Strengthen:
                SwitchPanelActiveById((int)ShenShouTabType.Strengthen - 1);
                break;
            case (int)ShenShouTabType.ShouHuangXi:
                SwitchPanelActiveById((int)ShenShouTabType.ShouHuangXi - 1);
                break;
        }
    }

    private void OnItemButtonClick(int nTabId, int nIndex)
    {
        // The index is clamped to zero and multiplied by ten, so the modulo in SwitchTab drops it
        // and only the last digit of nTabId picks the page: tab 2 with index 4 gives 42, then 2.
        nIndex = Mathf.Max(0, nIndex);
        SwitchTab(nIndex * 10 + nTabId);
    }

    private void ShowAddSelectCountPanel()
    {
        // The flag is set before switching so the cache code written during the switch ends in 1.
        m_isOpenAddShenShouCountPanel = true;
        SwitchTab((int)ShenShouTabType.ShenShou);
    }

    private void UpdateRedPoint()
    {
        // Slots 0 to 2 follow the zero-based tab order: units, strengthen, shou huang xi.
        ShowTabRedPoint(0, ShenShouData.CanShowShenShouUnitRedPoint());
        ShowTabRedPoint(1, ShenShouData.CanShowStrengthenRedPoint());
        ShowTabRedPoint(2, ShenShouData.CanShowShouHuangXiRedPoint());
    }

    private void ShowShenShouStrengPanel(long lGuid)
    {
        // The page is switched before Event_SelectShenShouUnit fires, so the strengthen page is
        // already active when the unit guid is sent.
        SwitchPanelActiveById((int)ShenShouTabType.Strengthen-1);
        CEventManager.Instance.FireEvent(EEventType.Event_SelectShenShouUnit,lGuid);
    }

    public static void ItemButtonOnClick(bool bSuccess, object[] param)
    {
        // param must hold two boxed ints, tab id then index; a boxed value of any other type
        // throws on unboxing. The fired event reaches OnItemButtonClick while this panel's events
        // are registered.
        CEventManager.Instance.FireEvent(EEventType.Event_OnItemButtonClick,(int)param[0],(int)param[1]);
    }
}
