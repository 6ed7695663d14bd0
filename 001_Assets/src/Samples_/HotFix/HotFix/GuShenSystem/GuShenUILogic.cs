/*
 * Hosts the two-tab popup for the GuShen main page and the LingJing inlay page, built on
 * PopUIControl. GetTabBtns runs the setup in order: it finds MainPanel, binds the title bar and
 * diamond tabs, then Start picks the opening tab from the cached UI info. SwitchTab handles both
 * that startup choice and tab clicks; it activates a page and caches its index. When the base
 * class hands a page object to InitPageOfCommond, that page gets its panel component. Handlers
 * registered in RegisterEvent refresh red points, store an item GUID and open tabs for other
 * screens.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

//古神数据和界面逻辑
public class GuShenUILogic : PopUIControl
{
    private UICommonTitle m_title;
    private UICommonRightDiamondTabs m_tabs;
    //界面上的控件
    private GuShenMainPanel m_GuShenMainPanel;
    private GuShenInlayPanel m_GuShenInlayPanel;
    //新镶嵌ICON选中字段
    public long m_AutoSelectItemGuid;

    private GuShenData GuShenData{
        get{return GameManager.gameManager.PlayerDataPool.GuShenData;}
    }

    protected override int SubPanelBaseId => 4001;

    protected override bool IsCommonTabs => true;

    private void InitInspector()
    {
        AttributeList vAttrList = GetAttrList();
        List<GameObject> vGameObjs = vAttrList.m_lstGameObj;

        // Depends on the attribute list order: slot 0 must hold the title bar and slot 1 the tab
        // strip. The title is built first because InitTabs receives it, and its close callback
        // sends the title's close button to OnCloseBtnClick.
        m_title = CheckAndAddComp<UICommonTitle>(vGameObjs[0]);
        m_title.Init(654, true, true, MONEYTYPE.MONEYTYPE_jinbi, MONEYTYPE.MONEYTYPE_invalid, MONEYTYPE.MONEYTYPE_invalid);
        m_title.closeCallBack = OnCloseBtnClick;

        m_tabs = CheckAndAddComp<UICommonRightDiamondTabs>(vGameObjs[1]);
        m_tabs.InitTabs(m_title);
    }

    protected override void GetTabBtns()
    {
        MainPanel = this.transform.Find("MainPanel");
        //初始化界面
        InitInspector();

        //初始化数据       
        Start();
    }

    private void Start()
    {
        int vDefault = (int)GuShenTabType.GuShenTab;
        // Only the last decimal digit of the cached value is used as the tab index. Example: a
        // cache of 21 gives 1, the inlay tab. A negative cache such as -3 gives -3 in C#, fails
        // the check and falls back to tab 0.
        int vTabIndex = UIManager.GetCacheUIInfo() % 10;
        if (vTabIndex >= (int)GuShenTabType.GuShenTab)
            SwitchTab(vTabIndex);
        else
            SwitchTab(vDefault);
    }

    protected override void RegisterEvent()
    {
        // Every registration here has a matching removal with the same handler in UnRegisterEvent,
        // so keep both lists in step when adding events.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuShenTabRedPoint, RefreshTabRedPoint);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_GuShenSelectItem, OnInitSelectItem);

        //cross tab open
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GuShenOpenTab, GuShenOpenTab);
        //点击页签图标
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuShenTabRedPoint, RefreshTabRedPoint);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_GuShenSelectItem, OnInitSelectItem);

        //cross tab open
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GuShenOpenTab, GuShenOpenTab);
        //点击页签图标
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    private void RefreshTabRedPoint()
    {
        RefreshRedPoint();
    }

    protected override void InitRedPointFunc()
    {
        this.RefreshRedPoint();
    }

    private void RefreshRedPoint()
    {
        SetPageRedPoint((int)GuShenTabType.GuShenTab, GuShenData.CheckGuShenTabPoint);
        SetPageRedPoint((int)GuShenTabType.LingJingInlayTab, GuShenData.CheckLingJingInalyRedPoint);
    }

    /// <summary>
    /// Any index updates the tab strip and the cache, but only the two enum values activate a page.
    /// The stored index is what Start reads to reopen the same tab next time.
    /// </summary>
    private void SwitchTab(int tabIndex)
    {
        m_tabs.SwitchTab(tabIndex);
        switch ((GuShenTabType)tabIndex)
        {
            case GuShenTabType.GuShenTab:
                SetPanelActiveOfCommond((int)GuShenTabType.GuShenTab);
                break;
            case GuShenTabType.LingJingInlayTab:
                SetPanelActiveOfCommond((int)GuShenTabType.LingJingInlayTab);
                break;
            default:
                break;
        }
        UIManager.AddCacheUIInfo(tabIndex);
        m_tabs.SwitchTab(tabIndex);
    }

    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        // Null page objects are ignored. For each known index, the panel component is attached to
        // the page object, initialised with no argument and added to the base class's component
        // list. Other indices do nothing.
        if (go == null) { return; }
        switch (nIndex)
        {
            case (int)GuShenTabType.GuShenTab:
                m_GuShenMainPanel = CheckAndAddComp<GuShenMainPanel>(go, false);
                m_GuShenMainPanel.ProcessInit(null);
                AddCompentList(m_GuShenMainPanel);
                break;
            case (int)GuShenTabType.LingJingInlayTab:
                m_GuShenInlayPanel = CheckAndAddComp<GuShenInlayPanel>(go, false);
                m_GuShenInlayPanel.ProcessInit(null);
                AddCompentList(m_GuShenInlayPanel);
                break;
        }
    }

    private void GuShenOpenTab(int index)
    {
        // Tabs opened from other screens go through the base SetPanel rather than SwitchTab, so
        // the tab cache is not updated on this path.
        SetPanel(index);
    }

    /// <summary>
    /// 初始化选中物品
    /// </summary>
    private void OnInitSelectItem(long _selectItemGuid)
    {
        // Only this handler writes the field, and nothing in this class reads it. It is public so
        // it can be read from outside.
        m_AutoSelectItemGuid = _selectItemGuid;
    }

    /// <summary>
    /// Values follow declaration order: GuShenTab is 0 and LingJingInlayTab is 1. The modulo and
    /// the &gt;= check in Start depend on this.
    /// </summary>
    public enum GuShenTabType
    {
        GuShenTab,          //古神主站
        LingJingInlayTab,   //灵晶镶嵌
    }

    /// <summary>
    /// Runs from the title bar's close button. It clears the data's new-item list, closes three
    /// other UI ids and plays a sound.
    /// </summary>
    private void OnCloseBtnClick()
    {
        //界面关闭前 数据的处理
        GuShenData.ClearNewItemList();
        UIManager.CloseUI(657);
        UIManager.CloseUI(656);
        UIManager.CloseUI(658);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
}
