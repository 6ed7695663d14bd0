/*
 * Hosts the JuBao pop-up with three tabs, Pen, FuDai and Warehouse, a common title bar with
 * currency display and a right-side tab strip. GetTabBtns binds widgets, chooses the starting tab
 * from the UI cache and sets red dots. Pages reach InitPageOfCommond, which attaches each page's
 * logic component, calls ProcessInit and adds it to the component list. Switching tabs, from Start
 * or Event_OnDiamondTabSelect, activates the page and loads a matching title texture, while
 * Event_UpdateJuBaoRedPoint refreshes the Pen and FuDai dots.
 */
using Shark;
using UnityEngine;
public class JuBaoMainUILogic : PopUIControl
{
    /// <summary>
    /// Values double as tab indices in SwitchTab, page indices in InitPageOfCommond and red-dot
    /// slots.
    /// </summary>
    public enum TabType
    {
        Pen = 0,
        FuDai = 1,
        Warehouse = 2,
    }
    private UICommonTitle m_Title;
    private UICommonRightDiamondTabs m_rightTabs;

    private UITexture m_TitleTexture;
    private JuBaoPenLogic m_PenPanel;
    private JuBaoFuDaiLogic m_FuDaiPanel;
    private JuBaoWarehouseLogic m_WarehousePanel;
    protected override int SubPanelBaseId
    {
        get
        {
            return 17001;
        }
    }
    protected override bool IsCommonTabs { get { return true; } }

    private JuBaoData mJuBaoData { get { return GameManager.gameManager.PlayerDataPool.JubaoData; } }

    /// <summary>
    /// Start here is a plain method called explicitly; it must follow InitInspector because
    /// SwitchTab uses the tab strip and title texture.
    /// </summary>
    protected override void GetTabBtns()
    {
        MainPanel = transform.Find("MainPanel");
        InitInspector();
        Start();
        UpdateRedPoint();
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJuBaoRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }
    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJuBaoRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchTab);
    }

    void InitInspector()
    {
        var root = GetAttrList();
        m_Title = CheckAndAddComp<UICommonTitle>(root.m_lstGameObj[0]);
        m_rightTabs = CheckAndAddComp<UICommonRightDiamondTabs>(root.m_lstGameObj[1]);
        m_TitleTexture = root.m_lstGameObj[2].GetComponent<UITexture>();
        m_Title.Init((int)EResId.UI_JuBao, true, true, MONEYTYPE.BindYuanBao, MONEYTYPE.BindDiamond, MONEYTYPE.HuoBi, MONEYTYPE.Invalid);
        m_Title.SetMoney(MONEYTYPE.BindYuanBao, MONEYTYPE.BindDiamond, MONEYTYPE.HuoBi, MONEYTYPE.Invalid, MONEYTYPE.Invalid);
        m_rightTabs.InitTabs(m_Title);
    }

    void Start()
    {
        // Only the last decimal digit of the cached value is used, e.g. 1701 gives 1 (FuDai); C#
        // keeps the sign in %, so -1 gives -1 and falls back to Pen.
        var tabIndex = UIManager.GetCacheUIInfo() % 10;
        if (tabIndex >= 0)
        {
            SwitchTab(tabIndex);
        }
        else
        {
            SwitchTab((int)TabType.Pen);
        }
    }
    void UpdateRedPoint()
    {
        m_rightTabs.SetRedPointState((int)TabType.Pen, mJuBaoData.IsPenRedPoint());
        m_rightTabs.SetRedPointState((int)TabType.FuDai, mJuBaoData.IsFuDaiRedPoint());
    }

    /// <summary>
    /// Null pages are ignored; after setup the page index is written to the UI cache.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        switch (nIndex)
        {
            case (int)TabType.Pen:
                m_PenPanel = CheckAndAddComp<JuBaoPenLogic>(go, false);
                m_PenPanel.ProcessInit();
                AddCompentList(m_PenPanel);
                break;
            case (int)TabType.FuDai:
                m_FuDaiPanel = CheckAndAddComp<JuBaoFuDaiLogic>(go, false);
                m_FuDaiPanel.ProcessInit();
                AddCompentList(m_FuDaiPanel);
                break;
            case (int)TabType.Warehouse:
                m_WarehousePanel = CheckAndAddComp<JuBaoWarehouseLogic>(go, false);
                m_WarehousePanel.ProcessInit();
                AddCompentList(m_WarehousePanel);
                break;
            default:
                break;
        }
        UIManager.AddCacheUIInfo(nIndex);
    }

    void SwitchTab(int tabIndex)
    {
        string titleName = null;
        // The tab strip is switched first; an index matching no case leaves titleName null.
        m_rightTabs.SwitchTab(tabIndex);
        switch ((TabType)tabIndex)
        {
            case TabType.Pen:
                SetPanelActiveOfCommond((int)TabType.Pen);
                titleName = "Pen_Title";
                break;
            case TabType.FuDai:
                SetPanelActiveOfCommond((int)TabType.FuDai);
                titleName = "FuDai_Title";
                break;
            case TabType.Warehouse:
                SetPanelActiveOfCommond((int)TabType.Warehouse);
                titleName = "Warehouse_Title";
                break;
        }
        LoadTitleTexture(titleName);
    }

    void LoadTitleTexture(string name)
    {
        // Loads from "Texture/JuBaoPen/" plus the title name, e.g. "Texture/JuBaoPen/FuDai_Title",
        // through a load task queued on the asset bundle manager.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/JuBaoPen/" + name, m_TitleTexture));
        m_TitleTexture.MakePixelPerfect();
    }

}
