/*
 * Hosts the rune window, which switches between a set-and-decompose page and a compose page
 * through common right-side tabs. GetTabBtns runs setup in a fixed order: bind the title and tabs,
 * refresh the red point, call OnEnable, then open the cached tab or the set page. Pages are
 * attached when the base class asks for them by index. Tab changes from diamond-tab selection,
 * integral item clicks and item button clicks all go through SwitchTab.
 */
using Shark;
using UnityEngine;
using Games.Item;

class RuneControlUILogic : PopUIControl
{
    /// <summary>
    /// Page indices passed to InitPageOfCommond and SetPanelActiveOfCommond.
    /// </summary>
    public enum RuneUITabType
    {
        SetAndDecompose = 1,
        Compose = 2,
    }
    /// <summary>
    /// Tab IDs used by events and the UI cache. RuneSet maps to the SetAndDecompose page, and
    /// RuneCompose to the Compose page.
    /// </summary>
    public enum RuneTabType
    {
        RuneSet = 0,
        RuneCompose = 1,
    }
    private RuneSetAndDecomposePanelCtrl m_RuneSetAndDecomposeUILogic;
    private RuneComposeUILogic m_RuneComposeLogic;

    private AttributeList m_attrlist = null;

    protected override int SubPanelBaseId
    {
        get
        {
            return 2800;
        }
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    UICommonRightDiamondTabs m_Tabs;
    UICommonTitle m_ComTitle;

    private RuneData RuneData
    {
        get { return GameManager.gameManager.PlayerDataPool.RuneData; }
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
            return;

        switch (nIndex)
        {
            case (int)RuneUITabType.SetAndDecompose:
                m_RuneSetAndDecomposeUILogic = this.CheckAndAddComp<RuneSetAndDecomposePanelCtrl>(go, false);
                AddCompentList(m_RuneSetAndDecomposeUILogic);
                m_RuneSetAndDecomposeUILogic.ProcessInit();
                break;
            case (int)RuneUITabType.Compose:
                m_RuneComposeLogic = this.CheckAndAddComp<RuneComposeUILogic>(go, false);
                AddCompentList(m_RuneComposeLogic);
                m_RuneComposeLogic.ProcessInit();
                // The compose page also gets its OnEnable called directly, right after
                // ProcessInit.
                m_RuneComposeLogic.OnEnable();
                break;
        }
    }

    protected override void GetTabBtns()
    {
        MainPanel = transform;

        // InitBind must come before UpdateRedPoint and Start, which both use m_Tabs.
        InitBind();

        UpdateRedPoint();

        OnEnable();

        Start();
    }

    private void Start()
    {
        // A cached tab index from an earlier visit reopens that tab. A negative value falls back
        // to the set page.
        int Index = UIManager.GetCacheUIInfo();
        if (Index >= 0)
        {
            SwitchTab(Index);
        }
        else
        {
            SwitchTab((int)RuneTabType.RuneSet);
        }
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RuneUpdateRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_IntegralItemBtnClick, SwitchTab);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_OnItemButtonClick, OnItemButtonClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RuneUpdateRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    private void InitBind()
    {
        m_attrlist = GetAttrList();
        m_ComTitle = this.CheckAndAddComp<UICommonTitle>(m_attrlist.m_lstGameObj[4]);
        m_ComTitle.Init((int)ResourceItemIdDefine.RuneControlUILogicTitleId, false, true, MONEYTYPE.MONEYTYPE_DIAMOND, MONEYTYPE.MONEYTYPE_GOLD);
        m_ComTitle.closeCallBack = OnCloseBtnClick;

        m_Tabs = this.CheckAndAddComp<UICommonRightDiamondTabs>(m_attrlist.m_lstGameObj[3]);
        m_Tabs.InitTabs(m_ComTitle);
    }

    #region 事件
    public void OnCloseBtnClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        //播放按钮音效CLOSE
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISound.Button1);
        SetMainPanelClose();
        RemoveAllTab();
    }

    void SwitchTab(int nTableId)
    {
        GameObject go = null;
        if( m_Tabs!=null)
        {
            m_Tabs.SwitchTab(nTableId);
        }

        // Unknown IDs fall to default and open the set page.
        switch ((RuneTabType)nTableId)
        {
            case RuneTabType.RuneSet:
            default:
                SetPanelActiveOfCommond((int)RuneUITabType.SetAndDecompose);
             
                break;
            case RuneTabType.RuneCompose:

                SetPanelActiveOfCommond((int)RuneUITabType.Compose);

                break;
        }

        if (!CanShowPanel(go))
            return;
        // Caching the tab lets Start reopen it the next time the window opens.
        UIManager.AddCacheUIInfo(nTableId);
        //播放按钮音效TAB
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISound.Button2);
    }

    private void OnItemButtonClick(int nTabId, int nIndex)
    {
        nIndex = Mathf.Max(0, nIndex);
        // Packs both values into one tab ID, with a negative nIndex counted as 0. An nTabId of 1
        // with an nIndex of 0 gives 1, the compose tab. An nIndex of 1 with an nTabId of 0 gives
        // 10, which opens the set page through the default case.
        SwitchTab(nIndex * 10 + nTabId);
    }

    private void UpdateRedPoint()
    {
        // Only the set tab carries a red point, and RuneData decides its state.
        m_Tabs.SetRedPointState((int)RuneTabType.RuneSet, RuneData.CanShowRedPoint());
    }

    #endregion

    private bool CanShowPanel(GameObject go)
    {
        return true;
    }

    public static void ItemButtonOnClick(bool bSuccess, object[] param)
    {
        // param must hold at least two boxed ints, the tab ID and the index, which are passed on
        // to OnItemButtonClick.
        CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnItemButtonClick, (int)param[0], (int)param[1]);
    }
}
