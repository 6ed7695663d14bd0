/*
 * Runs the card game popup with four tabs. When the base class asks for tab buttons, GetTabBtns
 * binds the title bar, tab strip and backgrounds, then picks the opening tab from the shop-jump
 * flag and the cached UI info. Each switch goes through SetActiveContentTab, which records the tab
 * in a static field, asks the base class to load the matching sub-panel, and swaps the currency
 * set and background. InitPageOfCommond then attaches the sub-panel component. Tab selection, tab
 * red points and the compound dialog are all driven by events registered in RegisterEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class CardGamePanel : PopUIControl
{
    // 当前选择的页签类型
    private static TabType m_currentTabIndex = TabType.InvalidTab;
    // 章节相关界面脚本
    private ChapterPanel m_ChapterPanel;
    // 羁绊相关界面脚本
    private JiBanPanel m_JiBanPanel;
    // 图鉴相关界面脚本
    private CardsExpandPanel m_CardExpandPanel;
    // 积分商店相关界面脚本
    private JiFenShopPanel m_JiFenShopPanel;
    // 绘卷背景界面
    private GameObject m_Bg1;
    // 积分背景
    private GameObject m_Bg2;

    private UICommonTitle m_Title;
    private UICommonRightDiamondTabs m_Tab;

    private CardGameData m_CardGameData;

    // 卡片
    private GameObject m_CardCompoundPanel;

    // 跳到刚升级的章节
    private bool m_SelectCanLevelChapter = false;

    /// <summary>
    /// 页面标签类型
    /// </summary>
    public enum TabType
    {
        /// <summary>
        /// 无效
        /// </summary>
        InvalidTab = -1,
        /// <summary>
        /// 星绘卷标签
        /// </summary>
        StarPictureTab = 0,
        /// <summary>
        /// An alias with the same value 0, so it is handled by the StarPictureTab case in
        /// SetActiveContentTab.
        /// </summary>
        StarPicture = StarPictureTab, // added: the name CardGame callers give 星绘卷
        /// <summary>
        /// 羁绊页签
        /// </summary>
        JiBanTab = 1,
        /// <summary>
        /// 图鉴页签
        /// </summary>
        CardExpand = 2,
        /// <summary>
        /// 积分商店页签
        /// </summary>
        JiFenTab = 3,
    }

    protected override bool IsCommonTabs
    {
        get
        {
            return true;
        }
    }

    protected override int SubPanelBaseId
    {
        get
        {
            return 2001;
        }
    }

    /// <summary>
    /// 获取大类当前标签
    /// </summary>
    /// <returns></returns>
    public static TabType GetCurrentTab()
    {
        // The field is static, so this reports the last tab chosen by any instance, and the value
        // survives the panel closing.
        return m_currentTabIndex;
    }

    /// <summary>
    /// 获取标签按钮
    /// </summary>
    protected override void GetTabBtns()
    {
        // Card data must be fetched and InitInspector run before Start, since Start reads
        // GoToCardShopType and switches tabs through m_Tab.
        m_CardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
    }

    /// <summary>
    /// 初始化引用关系
    /// </summary>
    private void InitInspector()
    {
        List<GameObject> lst = GetAttrList().m_lstGameObj;
        // 标题
        m_Title = CheckAndAddComp<UICommonTitle>(lst[0]);
        // The title starts with the same currency set that SetActiveContentTab uses for every tab
        // except the expand tab.
        m_Title.Init(45, false, true, MONEYTYPE.APT_CARDGAME_SCORE, MONEYTYPE.APT_CARDGAME_PIECE, MONEYTYPE.APT_GENERAL, MONEYTYPE.APT_END);
        m_Title.closeCallBack = CloseBtnOnClick;
        // 标签栏
        m_Tab = CheckAndAddComp<UICommonRightDiamondTabs>(lst[1]);
        // The tab strip is initialised with the title, so the title must exist first.
        m_Tab.InitTabs(m_Title, false);
        // 卡片膨胀界面占位
        m_CardCompoundPanel = lst[2];
        // 背景
        m_Bg1 = lst[3];
        m_Bg2 = lst[4];
    }

    /// <summary>
    /// X按钮点击回调
    /// </summary>
    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    /// <summary>
    /// 开始
    /// </summary>
    private void Start()
    {
        // 需要前往碎片兑换界面
        if (m_CardGameData.GoToCardShopType == CardGameData.eGoToCardShopType.FromCardTab)
        {
            // A pending jump to the card shop opens the expand tab and, through SwitchTab, records
            // it in the cache.
            SwitchTab((int)TabType.CardExpand);
        }
        else if (UIManager.GetCacheUIInfo() > 1000)
        {
            // A cached value above 1000 opens the star picture tab directly through the strip,
            // bypassing SwitchTab so the cache is left untouched; exactly 1000 falls through to
            // the next branch.
            m_Tab.SwitchTab((int)TabType.StarPictureTab);
            SetActiveContentTab(TabType.StarPictureTab);
        }
        else
        {
            // Otherwise the last digit picks the tab: 23 gives 3, the points shop tab. The C#
            // remainder keeps the sign, so a negative cache such as -1 gives -1 and no tab is
            // switched.
            int tabIndex = UIManager.GetCacheUIInfo() % 10;
            if (tabIndex >= 0)
            {
                SwitchTab(tabIndex);
            }
        }

        // The flag is cleared after use so a later opening does not jump to the expand tab again.
        m_CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.None;
    }

    /// <summary>
    /// 外部切换标签调用的函数
    /// </summary>
    /// <param name="type"></param>
    private void SwitchTab(int type)
    {
        m_Tab.SwitchTab(type);

        //当从其他面板跳转到这个面板的时候会保留跳转的那个页签的值直到再次点击当前页面的页签，如果最后重置为-1那么下次打开直接进入到的是当前页面上次停留的页签
        if (UIManager.GetCacheUIInfo() < 1000)
        {
            // The tab is recorded only while the cache is below 1000, so a larger cached value is
            // never overwritten here.
            UIManager.AddCacheUIInfo(type);
        }

        SetActiveContentTab((TabType)type);
    }

    /// <summary>
    /// 设置显示的界面
    /// </summary>
    /// <param name="tabIndex"></param>
    private void SetActiveContentTab(TabType tabIndex)
    {
        // The static field is set before the switch, so even a tab value with no matching case is
        // recorded.
        m_currentTabIndex = tabIndex;
        int panelId = -1;
        // 是否为图鉴页签
        // 图鉴显示背景 2， 其他显示背景 1
        bool isBg1 = false;

        // Any value outside the four tabs, such as InvalidTab, leaves panelId at -1: no sub-panel
        // is loaded, but the default currencies and first background are still applied.
        switch (tabIndex)
        {
            case TabType.StarPictureTab:
                {
                    // 章节
                    panelId = 0;
                    break;
                }
            case TabType.JiBanTab:
                {
                    // 羁绊
                    panelId = 1;
                    break;
                }
            case TabType.CardExpand:
                {
                    // 图鉴
                    panelId = 2;
                    // Despite its name, isBg1 true hides the first background, shows the second,
                    // and selects the expand currency set.
                    isBg1 = true;
                    break;
                }
            case TabType.JiFenTab:
                {
                    // 积分商店
                    panelId = 3;
                    break;
                }
        }

        // 设置加载的界面
        if (panelId >= 0)
        {
            // panelId is the index that later reaches InitPageOfCommond as nIndex.
            SetPanelActiveOfCommond(panelId);
        }

        // 设置货币
        if (isBg1)
        {
            m_Title.SetMoney(MONEYTYPE.APT_POLLUTION_PIECE,
                             MONEYTYPE.APT_CARD_PIECE,
                             MONEYTYPE.APT_CARDBOOK_EXP,
                             MONEYTYPE.APT_CARDBOOK_STONE,
                             MONEYTYPE.APT_END);
        }
        else
        {
            m_Title.SetMoney(MONEYTYPE.APT_CARDGAME_SCORE,
                             MONEYTYPE.APT_CARDGAME_PIECE,
                             MONEYTYPE.APT_GENERAL,
                             MONEYTYPE.APT_END,
                             MONEYTYPE.APT_END);
        }

        m_Bg1.SetActive(!isBg1);
        m_Bg2.SetActive(isBg1);
    }

    /// <summary>
    /// 初始化界面操作
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="go"></param>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        switch (nIndex)
        {
            case 0:   //章节
                {
                    m_ChapterPanel = CheckAndAddComp<ChapterPanel>(go);
                    AddCompentList(m_ChapterPanel);

                    // The flag is cleared before the call so the chapter selection happens once
                    // per request.
                    if (m_SelectCanLevelChapter == true)
                    {
                        m_SelectCanLevelChapter = false;
                        m_ChapterPanel.SelectCanLevelChapter();
                    }

                    break;
                }
            case 1:   //羁绊
                {
                    m_JiBanPanel = CheckAndAddComp<JiBanPanel>(go);
                    AddCompentList(m_JiBanPanel);
                    break;
                }
            case 2:   // 图鉴
                {
                    m_CardExpandPanel = CheckAndAddComp<CardsExpandPanel>(go);
                    AddCompentList(m_CardExpandPanel);
                    break;
                }
            case 3:   // 积分商店
                {
                    m_JiFenShopPanel = CheckAndAddComp<JiFenShopPanel>(go);
                    AddCompentList(m_JiFenShopPanel);
                    break;
                }
        }
    }

    // 检测刷新羁绊
    private void checkJiBanRedPoint()
    {
        bool jiban = m_CardGameData.IsJiBanCanLevelUp();
        // This reads card data directly and sets the bond tab's red point, overriding whatever
        // state was set before.
        m_Tab.SetRedPointState((int)TabType.JiBanTab, jiban);
    }

    /// <summary>
    /// 显示标签页上红点
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isShow"></param>
    private void SetRedPoint(int id, bool isShow)
    {
        m_Tab.SetRedPointState(id, isShow);
        // The requested state is applied first and the bond tab is then recomputed, so an event
        // aimed at the bond tab is overridden by IsJiBanCanLevelUp.
        checkJiBanRedPoint();
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="nCardId"></param>
    private void ShowCompoundDlg(int nCardId)
    {   //如果图鉴页面还没有打开
        // If the expand panel was never created, the dialog opens with a null panel reference. If
        // the panel exists and is active, nothing opens. If it exists but is hidden, the dialog
        // opens with it.
        if (m_CardExpandPanel == null)
        {
            CardCompoundDialog tmpDlg = CheckAndAddComp<CardCompoundDialog>(m_CardCompoundPanel);
            UIAnimationUtil.AddPopUIAnimation((int)EUIAnimationType.PopBottom, tmpDlg.gameObject);
            tmpDlg.ProcessInit();
            tmpDlg.Init(m_CardExpandPanel, nCardId);
            return;
        }
        //图鉴界面打开的时候
        else if (m_CardExpandPanel.gameObject.activeSelf == true)
        {
            return;
        }

        CardCompoundDialog dlg = CheckAndAddComp<CardCompoundDialog>(m_CardCompoundPanel);
        UIAnimationUtil.AddPopUIAnimation((int)EUIAnimationType.PopBottom, dlg.gameObject);
        // The pop animation is attached before ProcessInit, and ProcessInit runs before Init hands
        // over the panel and card id.
        dlg.ProcessInit();
        dlg.Init(m_CardExpandPanel, nCardId);
    }

    protected override void RegisterEvent()
    {
        // SwitchTab serves both the strip's own selections and tab requests sent from other
        // panels.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        //刷新其他面板的标签
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetCardGamePanelTab, SwitchTab);
        // 显示标签上红点
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_ShowRedPointForCardPanel, SetRedPoint);
        // 显示卡片升级面板
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowCardCompoundDlg, ShowCompoundDlg);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardGamePanel, UpdatePageRedPoint);

        // The bond tab red point is synced once when events are registered.
        checkJiBanRedPoint();
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
        //刷新其他面板的标签
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetCardGamePanelTab, SwitchTab);
        // 显示标签上红点
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_ShowRedPointForCardPanel, SetRedPoint);
        // 显示卡片升级面板
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowCardCompoundDlg, ShowCompoundDlg);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardGamePanel, UpdatePageRedPoint);
    }

    private void UpdateCardExpandRedPoint()
    {
        CardExpandData expandData = GameManager.gameManager.PlayerDataPool.CardExpandData;
        // Uses the same condition as CheckCardsExpandRedPoint, without the null check on m_Tab.
        bool isShow = expandData.CheckRedPointOfUnLockBook() || expandData.CheckRedPointOfBookLevelUp() || expandData.ShowBatchRedPoint();
        m_Tab.SetRedPointState((int)TabType.CardExpand, isShow);
    }

    private void UpdatePageRedPoint()
    {
        // Refreshes all four tab red points; each checker skips the update when m_Tab is null.
        CheckChapterRedPoint();
        CheckJiBanRedPoint();
        CheckCardsExpandRedPoint();
        CheckJiFenShopRedPoint();
    }

    private void CheckChapterRedPoint()
    {
        bool isShow = m_CardGameData.CheckCardLevelRed();
        if (m_Tab != null)
        {
            m_Tab.SetRedPointState((int)TabType.StarPictureTab, isShow);
        }
    }

    private void CheckJiBanRedPoint()
    {
        // Same check as checkJiBanRedPoint, guarded against a missing tab strip.
        bool isShow = m_CardGameData.IsJiBanCanLevelUp();
        if (m_Tab != null)
        {
            m_Tab.SetRedPointState((int)TabType.JiBanTab, isShow);
        }
    }

    private void CheckCardsExpandRedPoint()
    {
        CardExpandData expandData = GameManager.gameManager.PlayerDataPool.CardExpandData;
        bool isShow = expandData.CheckRedPointOfUnLockBook() || expandData.CheckRedPointOfBookLevelUp() || expandData.ShowBatchRedPoint();
        if (m_Tab != null)
        {
            m_Tab.SetRedPointState((int)TabType.CardExpand, isShow);
        }
    }

    private void CheckJiFenShopRedPoint()
    {
        bool isShow = false;
        if (m_Tab != null)
        {
            // The points shop tab red point is always cleared.
            m_Tab.SetRedPointState((int)TabType.JiFenTab, isShow);
        }
    }
}
