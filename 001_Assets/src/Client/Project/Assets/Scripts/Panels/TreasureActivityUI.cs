/*
 * Hosts the treasure-activity popup, whose three tabs are the mission list, the shop and a
 * treasure-hunter page; InitPage attaches each one as a component on its page object. Awake runs
 * the base setup, sends an Action 0 request for the activity data, wires the close and tab
 * buttons, and then opens the tab picked from the cached UI info. Red dots on the tabs come from
 * TreasureActivityData predicates and are refreshed whenever Event_UpdateTreasureActivityUI fires,
 * the same event that makes the two list panels rebuild. CanShowPage gates pages by the player's
 * open-function bit flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class TreasureActivityUI : PopUIControl
{
    // Objects
    private GameObject m_PanelContainer;
    private UIGrid m_Grid;
    private AllPeopleTreasurePanel m_APTPanel;
    private TimeLimitedTreasurePanel m_TLTPanel;
    private TreasureHunterPanel m_THPanel;
    private ETreasureActivityTabType m_CurrentTabIndex;

    // Private Property
    private TreasureActivityData m_TreasureActivityData
    {
        get {
            return GameManager.gameManager.PlayerDataPool.TreasureActivityData;
        }
    }
    // Const Value
    protected override int SubPanelBaseId
    {
        get {
            return 14100;
        }
    }

    // 变量在这边初始化（基本数据）
    private void InitVariables()
    {
        // Action 0 with no Param asks for the activity data; the panels redraw when their refresh
        // events fire.
        AskTreasureActivityMsg();
    }
    // 所有get到的Inspector的对象都在此初始化
    private void InitInspector()
    {
        // 获取Inspector赋值attrList
        AttributeList attrLst = GetAttrList();
        // Inspector list order is fixed: objects 0 container and 1 grid; buttons 0 close, 1
        // mission tab, 2 shop tab and 3 hunter tab.
        List<GameObject> goList = attrLst.m_lstGameObj;
        List<UIButton> btnList = attrLst.m_lstUIButton;

        // 赋值common物体
        m_PanelContainer = goList[0];
        m_Grid = goList[1].GetComponent<UIGrid>();
        // 赋值监听 
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(SwitchAllPeople));
        btnList[2].onClick.Add(new EventDelegate(SwitchTimeLimited));
        btnList[3].onClick.Add(new EventDelegate(SwitchTreasureHunter));

        // set before-init value
        m_CurrentTabIndex = ETreasureActivityTabType.AllPeopleTreasurePanel;
    }

    // 初始化用到的SubPanel
    protected override void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        if (go == null || page == null)
            return;
        // Only the three tab indices get a panel; any other index leaves the page without one.
        switch (nIndex)
        {
            case (int)ETreasureActivityTabType.AllPeopleTreasurePanel:
                // CheckAndAddComp gives the page object its panel component, which is added to the
                // component list, and the panel's ForceInit, OnShow and OnHide are handed to the
                // page control as its three callbacks.
                m_APTPanel = this.CheckAndAddComp<AllPeopleTreasurePanel>(go, false, null);
                AddCompentList(m_APTPanel);
                page.InitControl(go, new EventDelegate(m_APTPanel.ForceInit), new EventDelegate(m_APTPanel.OnShow), new EventDelegate(m_APTPanel.OnHide));
                break;
            case (int)ETreasureActivityTabType.TimeLimitedTreasurePanel:
                m_TLTPanel = this.CheckAndAddComp<TimeLimitedTreasurePanel>(go, false, null);
                AddCompentList(m_TLTPanel);
                page.InitControl(go, new EventDelegate(m_TLTPanel.ForceInit), new EventDelegate(m_TLTPanel.OnShow), new EventDelegate(m_TLTPanel.OnHide));
                break;
            case (int)ETreasureActivityTabType.TreasureHunterPanel:
                m_THPanel = this.CheckAndAddComp<TreasureHunterPanel>(go, false, null);
                AddCompentList(m_THPanel);
                page.InitControl(go, new EventDelegate(m_THPanel.ForceInit), new EventDelegate(m_THPanel.OnShow), new EventDelegate(m_THPanel.OnHide));
                break;
        }
    }

    // Tab 查找
    protected override void GetTabBtns()
    {
        MainPanel = this.transform.Find("PanelContainer");
        RightTabButtons = this.transform.Find("Scroll View/RightTabBtns");
    }
    // b.初始化
    public override void Awake()
    {
        base.Awake();
        InitVariables();
        InitInspector();
        // Start runs last, after the buttons are wired, to open the first tab.
        Start();
    }
    // Start
    private void Start()
    {
        // [打开指定界面方式-1]
        int cache = UIManager.GetCacheUIInfo();
        // Only the last two digits pick the tab, and results below 1 fall back to tab 1: 14102
        // gives 2, while 300 or a negative value gives 1.
        cache = cache % 100;
        if (cache < 1)
            cache = 1;
        SwitchTab(cache);
    }
    // ShowTab
    private void CheckTabActive()
    {

    }

    // ---------- ---------- Part Init ---------- ----------
    protected override void InitRedPointFunc()
    {
        // Each tab's red dot is bound to its own TreasureActivityData predicate.
        SetPageRedPoint((int)ETreasureActivityTabType.AllPeopleTreasurePanel, m_TreasureActivityData.CanShowAllPeopleTreasureRedPoint);
        SetPageRedPoint((int)ETreasureActivityTabType.TimeLimitedTreasurePanel, m_TreasureActivityData.CanShowTimeLimitedTreasureRedPoint);
        SetPageRedPoint((int)ETreasureActivityTabType.TreasureHunterPanel, m_TreasureActivityData.CanShowTreasureHunterRedPoint);
    }

    // ---------- ---------- 注册监听 ---------- ----------
    protected override void RegisterEvent()
    {
        // Each activity update re-evaluates the red dots through UpdatePageRedPoint; the list
        // panels listen to the same event to rebuild their rows.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePageRedPoint);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureActivityUI, UpdatePageRedPoint);
    }

    // ---------- ---------- Part Logic ---------- ----------
    protected override bool CanShowPage(int nId)
    {
        // Negative ids are always allowed, ids missing from the function table never are, and any
        // other id follows the bit at data.ID in FunctionOpen.
        if (nId < 0)
            return true;
        FB_FunctionBase data = FB_FunctionBaseProvider.Instance.GetDataById(nId);
        if (data == null)
            return false;
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, data.ID);
    }

    // ---------- ---------- Logic ---------- ----------
    private void AskTreasureActivityMsg()
    {
        CG_TreasureHunt_Ask ask = new CG_TreasureHunt_Ask();
        ask.Action = 0;
        NetworkSystem.Instance.SendMessage(ask);
    }

    //-------------逻辑-------------
    private void SwitchTab(int nId)
    {
        // CheckTabActive is empty, so SwitchTab and the tab buttons, which call SetPanel directly,
        // have the same effect.
        CheckTabActive();
        SetPanel(nId);
    }

    private void UpdatePageRedPoint()
    {
        RefreshRedPoint(-1);
    }

    #region Event

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        UIManager.CloseUI(UIInfo.TreasureActivity, true, false, null);
    }

    public void SwitchAllPeople()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)ETreasureActivityTabType.AllPeopleTreasurePanel);
    }

    public void SwitchTimeLimited()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)ETreasureActivityTabType.TimeLimitedTreasurePanel);
    }

    public void SwitchTreasureHunter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        SetPanel((int)ETreasureActivityTabType.TreasureHunterPanel);
    }

    #endregion
}
