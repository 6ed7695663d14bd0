/*
 * Base for a popup window with tab buttons whose pages load on demand as sub-panels, numbered
 * SubPanelBaseId plus the 1-based tab index. Awake takes pooled lists and lets the subclass
 * collect buttons (for instance through the RightTabButtons setter), register events and red-point
 * checks, then refreshes red points. OnDestroy returns the lists to the pool. A tab switch goes
 * through SetPanelActive, or SetPanelActiveOfCommond for shared tabs; either one toggles pages
 * already loaded or asks UIManager to load one. OnLoadPanel then drops loads that are stale or
 * arrive after closing, parents the result under MainPanel, and hands it to InitPage or
 * InitPageOfCommond.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.ManagedCode;
using DashFire;
using Module.ABResources;
using manager;
using GameData;
using Shark;
using UI;

public abstract class PopUIControl : ComponentBase
{
    /// <summary>
    /// Tab buttons in child order. Tab number n (1-based) maps to m_lstPage[n - 1].
    /// </summary>
    private List<UIPageControl> m_lstPage;

    // 已经加载到场景中的tab
    private List<int> m_lstPageOnLoad;
    /// <summary>
    /// Scratch copy of m_lstPageOnLoad, used only inside SetPanelActive.
    /// </summary>
    private List<int> tmpListPageOnLoad;
    /// <summary>
    /// Every attached tab page GameObject, in arrival order. RemoveAllTab destroys them.
    /// </summary>
    private List<GameObject> m_TabList;
    /// <summary>
    /// Tab indexes loaded in shared-tab mode. Position i here pairs with m_ComponentBaseList[i].
    /// </summary>
    private List<int> m_PanelKeys;
    /// <summary>
    /// Positions are matched by index against m_lstPageOnLoad or m_PanelKeys, so components must be
    /// added in the order their pages loaded.
    /// </summary>
    protected List<ComponentBase> m_ComponentBaseList; // 添加trforPageComponentBase.Init时确定是否有ComponentBase组件

    // 判断button被点击后，还没有加载子tab的界面 代表当前是关闭的界面(还处于加载状态)
    public bool MainPanelIsClose;

    /// <summary>
    /// 界面初始ID.
    /// </summary>
    protected abstract int SubPanelBaseId { get; }

    /// <summary>
    /// 界面Tab加载的父节点.
    /// </summary>
    protected Transform MainPanel { get; set; }


    /// <summary>
    /// 用来定义需要增加缓存的界面
    /// </summary>
    public bool CanClosePanel { get; protected set; } = true;

    /// <summary>
    /// 当前右侧Tab按钮的Parent节点.
    /// </summary>
    protected Transform RightTabButtons
    {
        // Appends to m_lstPage without clearing it and skips children that have no UIPageControl.
        // A null value adds nothing and skips the grid reposition.
        set
        {
            if (null != value)
            {
                for (int i = 0; i < value.childCount; i++)
                {
                    UIPageControl child = value.GetChild(i).GetComponent<UIPageControl>();
                    if (null != child)
                    {
                        m_lstPage.Add(child);
                    }
                }
            }

            UIGrid grid = null != value ? value.GetComponent<UIGrid>() : null;
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }


    /// <summary>
    /// When true, loaded pages are kept in m_PanelKeys, shown via SetActive in OnLoadPanel and set
    /// up by InitPageOfCommond. When false, the index must fit a button and InitPage is used.
    /// </summary>
    protected virtual bool IsCommonTabs
    {
        get { return false; }
    }

    public override void Awake()
    {
        // Must come first, because every later step and the RightTabButtons setter rely on the
        // pooled lists it creates.
        InitPanel();

        ProfilerUtil.BeginSample("GetTabBtns");
        GetTabBtns();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("RegisterEvent");
        RegisterEvent();
        ProfilerUtil.EndSample();
        
        ProfilerUtil.BeginSample("InitRedPointFunc");
        InitRedPointFunc();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("RefreshRedPoint");
        RefreshRedPoint();
        ProfilerUtil.EndSample();
    }

    public override void OnDestroy()
    {
        UnRegisterEvent();
        // The lists go back to the pool here, so no method of this instance may use them
        // afterwards.
        MyListPool<ComponentBase>.Recycle(m_ComponentBaseList);
        MyListPool<int>.Recycle(m_PanelKeys);
        MyListPool<UIPageControl>.Recycle(m_lstPage);
        MyListPool<int>.Recycle(m_lstPageOnLoad);
        MyListPool<int>.Recycle(tmpListPageOnLoad);
        MyListPool<GameObject>.Recycle(m_TabList);

        m_lstPage = null;
        MainPanel = null;
        m_lstPageOnLoad = null;
        tmpListPageOnLoad = null;
        m_TabList = null;
        m_PanelKeys = null;
    }

    protected virtual void RegisterEvent()
    {
    }

    protected virtual void UnRegisterEvent()
    {
    }

    protected virtual void GetTabBtns()
    {
    }

    // 在ClosePanel之前调用
    protected void SetMainPanelClose()
    {
        // While this flag is true, OnLoadPanel destroys any sub-panel that finishes loading
        // instead of attaching it.
        MainPanelIsClose = true;
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    protected virtual void ClosePanel()
    {
        // Setting LastLoadTabIndex to -1 makes any pending load fail the index check in
        // OnLoadPanel. It also lets the next SetPanelActive call proceed even for the tab that was
        // last open.
        MainPanelIsClose = false;
        RemoveAllTab();
        m_lstPageOnLoad.Clear();
        LastLoadTabIndex = -1;
    }

    /// <summary>
    /// 装载TAB界面
    /// </summary>
    /// <param name="nIndex">TAB 索引（从1开始）</param>
    protected void LoadPanel(int nIndex)
    {
        // Example: with SubPanelBaseId 500, tab 3 requests sub-panel 503. nIndex travels as the
        // callback parameter so OnLoadPanel knows which tab arrived.
        UIManager.LoadUISubPanel(SubPanelBaseId + nIndex, OnLoadPanel, nIndex);
    }

    private void OnLoadPanel(GameObject resItem, object param1)
    {
        // A result arriving while the window is closing or has no parent node is destroyed
        // outright.
        if (MainPanelIsClose || null == MainPanel)
        {
            GameObject.Destroy(resItem);
            return;
        }
        // 加载速度慢，当加载时按钮已经切换
        int nIndex = (int) param1;
        // Handles a load for a tab that is no longer current (the user switched while it loaded),
        // or for a shared tab that is already loaded. The object goes back to the AB manager, and
        // its index leaves m_lstPageOnLoad so a later switch reloads it.
        if (nIndex != LastLoadTabIndex || m_PanelKeys.Contains(nIndex))
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            m_lstPageOnLoad.Remove(nIndex);
            return;
        }
        if (!IsCommonTabs)
        {
            // Rejects negative indexes and indexes above the button count, since m_lstPage[nIndex
            // - 1] is read below.
            if (nIndex < 0 || nIndex > m_lstPage.Count)
            {
                GameManager.gameManager.ABManager.Recycle(resItem);
                return;
            }
        }

        // Resets the local transform after reparenting, so the page sits at MainPanel's origin
        // with unit scale and no rotation.
        m_TabList.Add(resItem);
        Transform trsChild = resItem.transform;
        trsChild.parent = MainPanel;
        trsChild.localPosition = Vector3.zero;
        trsChild.localScale = Vector3.one;
        trsChild.localRotation = Quaternion.identity;
        ResetUIPanelDepth(resItem);
        if (IsCommonTabs)
        {
            if (!m_PanelKeys.Contains(nIndex))
            {
                m_PanelKeys.Add(nIndex);
            }
            // Shows only the newly loaded page and hides every other loaded one.
            for (int i = 0; i < m_TabList.Count; ++i)
            {
                if (m_TabList[i] == resItem)
                {
                    if (!m_TabList[i].activeSelf)
                    {
                        m_TabList[i].SetActive(true);
                    }
                }
                else
                {
                    if (m_TabList[i].activeSelf)
                    {
                        m_TabList[i].SetActive(false);
                    }
                }
            }
            ProfilerUtil.BeginSample(string.Format("InitPageOfCommond"));
            InitPageOfCommond(nIndex, resItem);
            ProfilerUtil.EndSample();
        }
        else
        {
            // Non-shared pages are deactivated before InitPage receives them together with their
            // button.
            if (resItem.activeSelf)
            {
                resItem.SetActive(false);
            }

            ProfilerUtil.BeginSample($"InitPageOfCommond");
            InitPage(nIndex, resItem, m_lstPage[nIndex - 1]);
            ProfilerUtil.EndSample();
        }
    }

    /// <summary>
    /// Makes a loaded page's UIPanels, including inactive ones, draw relative to this window. Each
    /// panel on an empty or "Default" sorting layer takes the root's layer and has the root depth
    /// added to its own; for example, root depth 10 and child depth 2 give 12. Panels on other
    /// layers are untouched, and nothing changes if this window has no UIPanel.
    /// </summary>
    private void ResetUIPanelDepth(GameObject go)
    {
        if (gameObject == null)
        {
            GameObject.Destroy(go);
            return;
        }

        UIPanel rootPanel = gameObject.GetComponent<UIPanel>();

        if (rootPanel == null)
        {
            return;
        }

        UIPanel[] panels = go.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel panel in panels)
        {
            if (panel)
            {
                if (string.IsNullOrEmpty(panel.sortingLayerName) || panel.sortingLayerName.Equals("Default"))
                {
                    panel.sortingLayerName = rootPanel.sortingLayerName;
                    panel.depth = rootPanel.depth + panel.depth;
                }
            }
        }
    }


    /// <summary>
    /// 界面红点接口
    /// </summary> 
    protected virtual void InitRedPointFunc()
    {
        return;
    }

    protected void SetPageRedPoint(uint nIndex, UIPageControl.CanShowRedPoint redPoint)
    {
        SetPageRedPoint((int)nIndex, redPoint);
    }

    /// <summary>
    /// Tab numbers are 1-based, so nIndex 1 binds to m_lstPage[0]. Null delegates and out-of-range
    /// numbers are ignored.
    /// </summary>
    protected void SetPageRedPoint(int nIndex, UIPageControl.CanShowRedPoint redPoint)
    {
        if (null == redPoint)
        {
            return;
        }
        --nIndex;
        if (nIndex < 0 || nIndex >= m_lstPage.Count)
        {
            return;
        }

        m_lstPage[nIndex].SetRedPointDel(redPoint);
    }

    /// <summary>
    /// Leaves m_lstPageOnLoad and LastLoadTabIndex alone; ClosePanel resets those itself.
    /// </summary>
    public void RemoveAllTab()
    {
        for (int i = 0; i < m_TabList.Count; i++)
        {
            if (null != m_TabList[i])
            {
                GameObject.Destroy(m_TabList[i]);
            }
        }
        m_TabList.Clear();
        m_ComponentBaseList.Clear();
        m_PanelKeys.Clear();
    }

    protected virtual void InitPage(int nIndex, GameObject go, UIPageControl page)
    {
        return;
    }

    //初始化 公用soucreCmpt
    protected virtual void InitPageOfCommond(int nIndex, GameObject go)
    {
    }

    /// <summary>
    /// Looks up the FunctionBase row, then tests the bit at that row's ID in the player's
    /// FunctionOpen flags. A missing row logs an error and returns false.
    /// </summary>
    protected virtual bool CanShowPage(int nId)
    {
        FB_FunctionBase function = FB_FunctionBaseProvider.Instance.GetDataById(nId);
        if (function == null)
        {
            LogModule.ErrorLog("表 FunctionBase ID 為 " + nId + "的數據不存在");
            return false;
        }

        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, function.ID);
    }

    /// <summary>
    /// -1 refreshes every button. Any other value is a 0-based position in m_lstPage, unlike the
    /// 1-based tab numbers used elsewhere.
    /// </summary>
    protected virtual void RefreshRedPoint(int index = -1)
    {
        if (index == -1)
        {
            for (int i = 0; i < m_lstPage.Count; i++)
            {
                m_lstPage[i].RefreshRedPoint();
            }
        }
        else
        {
            m_lstPage[index].RefreshRedPoint();
        }
    }

    private void InitPanel()
    {
        m_ComponentBaseList = MyListPool<ComponentBase>.Get();
        m_PanelKeys = MyListPool<int>.Get();
        m_lstPage = MyListPool<UIPageControl>.Get();
        m_lstPageOnLoad = MyListPool<int>.Get();
        tmpListPageOnLoad = MyListPool<int>.Get();
        m_TabList = MyListPool<GameObject>.Get();
    }

    /// <summary>
    /// 外部接口，如果给tab界面增加了红点等功能，需要调用此接口
    /// </summary>
    /// <param name="component"></param>
    public void AddCompentList(ComponentBase component)
    {
        // Duplicates are ignored. The component's position must line up with its tab's place in
        // m_lstPageOnLoad or m_PanelKeys for switching to show and hide it.
        if (!m_ComponentBaseList.Contains(component))
        {
            m_ComponentBaseList.Add(component);
        }
    }

    protected void SetPanel()
    {
        // Opens the tab index cached in UIManager.
        int nIndex = UIManager.GetCacheUIInfo();
        SetPanel(nIndex);
    }

    /// <summary>
    /// 外部接口 设置跳转tab界面
    /// </summary>
    /// <param name="index"></param>
    protected void SetPanel(int index)
    {
        SetPanelActive(index);
    }

    /// <summary>
    /// 默认面板跳转的接口
    /// </summary>
    /// <param name="nCache"></param>
    /// <param name="isCache"></param>
    protected void SetPanel(int nCache, bool isCache)
    {
        // Uses GetFirstOpenIndex (-1 in this base class) unless nCache is non-negative. In that
        // case nCache is cached and its last two digits pick the tab: nCache 203 opens tab 3.
        int nIndex = GetFirstOpenIndex();
        if (nCache >= 0)
        {
            UIManager.AddCacheUIInfo(nCache);
            nIndex = nCache % 100; //添加跳转精灵商店的等级
        }

        SetPanelActive(nIndex);
    }

    protected virtual int GetFirstOpenIndex()
    {
        return -1;
    }

    private void SetPanelActive(int nIndex)
    {
        // Selecting the current tab again does nothing. LastLoadTabIndex stores the value as
        // requested, before any clamping.
        if (LastLoadTabIndex == nIndex)
            return;

        LastLoadTabIndex = nIndex;

        // An out-of-range index becomes 0, which matches no button because button i is tab i + 1.
        // Every button therefore goes inactive.
        if (nIndex < 0 || nIndex > m_lstPage.Count)
        {
            nIndex = 0;
        }

        for (int i = 0; i < m_lstPage.Count; i++)
        {
            if ((nIndex - 1) == i)
            {
                m_lstPage[i].SetActive();
            }
            else
            {
                m_lstPage[i].SetInActive();
            }
        }

        // A loaded tab is shown through m_ComponentBaseList at its position in this copy, and all
        // others are hidden, with no reload.
        tmpListPageOnLoad.Clear();
        tmpListPageOnLoad.AddRange(m_lstPageOnLoad);

        // 已经装载了。
        if (tmpListPageOnLoad.Contains(nIndex))
        {
            for (int i = 0; i < tmpListPageOnLoad.Count; i++)
            {
                if (tmpListPageOnLoad[i] == nIndex)
                {
                    if (i < m_ComponentBaseList.Count && null != m_ComponentBaseList[i])
                    {
                        m_ComponentBaseList[i].SetRootObjActive(true);
                    }
                }
                else
                {
                    if (i < m_ComponentBaseList.Count && null != m_ComponentBaseList[i])
                    {
                        m_ComponentBaseList[i].SetRootObjActive(false);
                    }
                }
            }
        }
        else
        {
            // 设置老的ComponentBase关闭状态
            for (int i = 0; i < m_ComponentBaseList.Count; i++)
            {
                if (null != m_ComponentBaseList[i])
                {
                    m_ComponentBaseList[i].SetRootObjActive(false);
                }
            }

            m_lstPageOnLoad.Add(nIndex);
            LoadPanel(nIndex);
        }
    }

    /// <summary>
    /// Shared-tab counterpart of SetPanelActive, with no clamping and no button state. m_PanelKeys,
    /// filled in OnLoadPanel, tells whether a page is loaded, and a negative index only hides
    /// pages.
    /// </summary>
    protected void SetPanelActiveOfCommond(int nIndex)
    {
        if (LastLoadTabIndex == nIndex)
            return;
        LastLoadTabIndex = nIndex;
        // 已经装载了
        if (m_PanelKeys.Contains(nIndex))
        {
            for (int i = 0; i < m_PanelKeys.Count; i++)
            {
                if (m_PanelKeys[i] == nIndex)
                {
                    if (m_ComponentBaseList.Count > i && null != m_ComponentBaseList[i])
                    {
                        m_ComponentBaseList[i].SetRootObjActive(true);
                    }
                }
                else
                {
                    if (m_ComponentBaseList.Count > i && null != m_ComponentBaseList[i])
                    {
                        m_ComponentBaseList[i].SetRootObjActive(false);
                    }
                }
            }
        }
        else
        {
            // 设置老的ComponentBase关闭状态
            for (int i = 0; i < m_ComponentBaseList.Count; i++)
            {
                if (null != m_ComponentBaseList[i])
                {
                    m_ComponentBaseList[i].SetRootObjActive(false);
                }
            }

            if (nIndex >= 0)
            {
                LoadPanel(nIndex);
            }
        }
    }

    protected bool HasLoadPanel(int nIndex)
    {
        return m_PanelKeys.Contains(nIndex);
    }

    /// <summary>
    /// -1 means no tab is chosen. OnLoadPanel compares against this value to drop loads that finish
    /// after another tab was picked.
    /// </summary>
    protected int LastLoadTabIndex = -1;// record the last tab index
}
