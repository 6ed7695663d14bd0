/*
 * Shows the detail view for one hero in a group, with four tabs: Attr, Legend, Equip and Fetter.
 * UpdateView rebuilds the group's hero list and sets the hero id, and it may pick the tab from
 * hint checks. ChangeUI then switches the tab buttons and shows the tab's sub-panel. The first
 * time a tab is shown, its sub-panel loads asynchronously, and the load callback stores it and
 * displays it only if that tab is still current. Each shown panel gets its logic component
 * attached lazily, and that component is refreshed with m_ShenWangHeroId together with the
 * combat-value widget, hero name and red points. Awake must run InitAttributes before InitData and
 * BindEvents, because both of those read the bound objects.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class ShenWangDetailLogic : ComponentBase
{

    #region Attribute

    /// <summary>
    /// Maps each tab to the sub-panel id passed to UIManager.LoadUISubPanel; a tag that is not in
    /// this map never loads a panel.
    /// </summary>
    private Dictionary<GameDefine_Globe.ShenWangDianDetailTag, int> m_SubPanelIds;
    /// <summary>
    /// Loaded sub-panel roots keyed by tab; a key being present means that tab's panel is loaded,
    /// which ChangeUI and the load callback both test so that each panel is loaded and kept only
    /// once.
    /// </summary>
    private Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject> m_SubPanelUIs;
    /// <summary>
    /// Per-tab unselected button, the only one with a click handler; filled by SetTabUI.
    /// </summary>
    private Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject> m_InactiveBtnTabDic;
    /// <summary>
    /// Per-tab selected-state button; InitTabSelect shows it only for the current tab.
    /// </summary>
    private Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject> m_ActivityBtnTabDic;
    /// <summary>
    /// Per-tab red-point object; UpdateTabRedPoint indexes it directly, so all four tags must be
    /// present.
    /// </summary>
    private Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject> m_RedPointTabDic;

    #endregion

    #region PublicLogicObj

    /// <summary>
    /// Attached to the Attr panel the first time that tab is displayed; stays null until then, and
    /// CloseAllPanel skips it while null.
    /// </summary>
    private ShenWangAttrLogic m_ShenWangAttrLogic = null;

    private ShenWangLegendLogic m_ShenWangLegendLogic = null;

    private ShenWangEquipLogic m_ShenWangEquipLogic = null;

    private ShenWangFetterLogic m_ShenWangFetterLogic = null;

    /// <summary>
    /// Combat widget component; it is set either by the load callback or by SetCombatValue from the
    /// root's first child.
    /// </summary>
    private CombatShow m_CombatShow = null;

    /// <summary>
    /// Set once by the combat load callback; while it is non-null, any later callback result is
    /// recycled instead of added.
    /// </summary>
    private GameObject m_CombatObj = null;

    #endregion

    #region Data

    /// <summary>
    /// The tab that should be visible; the async sub-panel callback compares against it to decide
    /// whether a freshly loaded panel is shown or hidden.
    /// </summary>
    private GameDefine_Globe.ShenWangDianDetailTag m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;

    private ShenWangDianManager m_ShenWangDianManager;

    private ShenWangDianData m_ShenWangDianData;

    //当前神王分组的所有神王列表
    private List<int> m_GroupHerosIdList;

    //当前神王分组Id
    private int m_ShenWangGroupId;

    //当前神王Id
    private int m_ShenWangHeroId;

    #endregion

    #region PartMember

    private GameObject m_Obj_CombatRoot;

    private GameObject m_Panel_RightTabRoot;

    private GameObject m_Item_TabAttr;

    private GameObject m_Item_TabLegend;

    private GameObject m_Item_TabEquip;

    private GameObject m_Item_TabFetter;

    private GameObject m_Panel_Container;

    private UILabel m_Lb_Name;

    private UIButton m_Btn_RightArrow;

    private UIButton m_Btn_LeftArrow;

    #endregion

    #region 初始化

    /// <summary>
    /// The order matters: SetTabUI in InitData reads the m_Item_Tab objects, and BindEvents reads
    /// the arrow buttons, so both must come after InitAttributes. OnEnable is called here to
    /// register the red-point event.
    /// </summary>
    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    private void InitData()
    {
        m_ShenWangDianManager = GameManager.Instance.ShenWangDianManager;
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;

        // The four panel ids; a new tab needs an entry here as well as a SetTabUI call.
        m_SubPanelIds = new Dictionary<GameDefine_Globe.ShenWangDianDetailTag, int>
        {
            {GameDefine_Globe.ShenWangDianDetailTag.Attr, 13003},
            {GameDefine_Globe.ShenWangDianDetailTag.Legend, 13004},
            {GameDefine_Globe.ShenWangDianDetailTag.Equip, 13005},
            {GameDefine_Globe.ShenWangDianDetailTag.Fetter, 13006}
        };

        m_SubPanelUIs = new Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject>();
        m_InactiveBtnTabDic = new Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject>();
        m_ActivityBtnTabDic = new Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject>();
        m_RedPointTabDic = new Dictionary<GameDefine_Globe.ShenWangDianDetailTag, GameObject>();

        // The dictionaries above must exist before these calls, since SetTabUI adds to them; each
        // tag may appear only once, because Dictionary.Add throws on a duplicate key.
        SetTabUI(GameDefine_Globe.ShenWangDianDetailTag.Attr, m_Item_TabAttr,
            SwitchToAttrView);
        SetTabUI(GameDefine_Globe.ShenWangDianDetailTag.Legend, m_Item_TabLegend,
            SwitchToLegendView);
        SetTabUI(GameDefine_Globe.ShenWangDianDetailTag.Equip, m_Item_TabEquip,
            SwitchToEquipView);
        SetTabUI(GameDefine_Globe.ShenWangDianDetailTag.Fetter, m_Item_TabFetter,
            SwitchToFetterView);

        m_GroupHerosIdList = new List<int>();
    }

    private void Start()
    { }

    /// <summary>
    /// 为每个tab设置UI
    /// </summary>
    /// <param name="type">tab类型</param>
    /// <param name="tabObj">tab按钮父对象</param>
    /// <param name="onClick">点击回调</param>
    private void SetTabUI(GameDefine_Globe.ShenWangDianDetailTag type, GameObject tabObj,
        EventDelegate.Callback onClick)
    {
        // Expects children named InactiveBtn, ActivityBtn and RedPoint under tabObj; if one is
        // missing, Find returns null and the following access throws.
        var btnTranInactive = tabObj.transform.Find("InactiveBtn");
        m_InactiveBtnTabDic.Add(type, btnTranInactive.gameObject);

        // Only the inactive button is clickable, so pressing the already-selected tab does
        // nothing.
        btnTranInactive.GetComponent<UIButton>().onClick.Add(new EventDelegate(onClick));

        m_ActivityBtnTabDic.Add(type, tabObj.transform.Find("ActivityBtn").gameObject);
        m_RedPointTabDic.Add(type, tabObj.transform.Find("RedPoint").gameObject);
    }

    /// <summary>
    /// 更新视图
    /// </summary>
    /// <param name="groupId">神王分组Id</param>
    /// <param name="heroId">神王Id</param>
    /// <param name="tabType">tab类型</param>
    public void UpdateView(int groupId, int heroId,
        GameDefine_Globe.ShenWangDianDetailTag tabType = GameDefine_Globe.ShenWangDianDetailTag.Attr)
    {
        // Skips the rebuild when the group id is unchanged.
        UpdateCruuentGroupHeroList(groupId);

        //神王Id
        m_ShenWangHeroId = heroId;

        m_CurrentTab = tabType;
        // Requesting Attr, which is also the default, or any tag ordered at or below it, lets
        // SetRedPointTab choose the tab from pending hints, so an explicit Attr request can still
        // open Legend, Equip or Fetter.
        if (m_CurrentTab <= GameDefine_Globe.ShenWangDianDetailTag.Attr)
        {
            //tab没有指定类型时，默认选中条件未满足的tab
            SetRedPointTab();
        }

        //tab对应切换
        ChangeUIByOuter(m_CurrentTab);

        //左右箭头状态
        UpdateLeftAndRightArrowState();
    }

    /// <summary>
    /// Used whenever the view is driven from outside or by the arrows; it maps InvalidTab to Attr,
    /// shows that tab and refreshes all four red points.
    /// </summary>
    private void ChangeUIByOuter(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        if (type == GameDefine_Globe.ShenWangDianDetailTag.InvalidTab)
        {
            //默认显示属性tab
            type = GameDefine_Globe.ShenWangDianDetailTag.Attr;
        }

        m_CurrentTab = type;
        ChangeUI(type);

        //更新tab红点
        UpdateTabRedPoint(true, true, true, true);
    }

    /// <summary>
    /// Each tab ends up showing exactly one of its two buttons: the selected-state one for type and
    /// the inactive one for every other tab.
    /// </summary>
    private void InitTabSelect(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        //设置默认按钮状态
        var inActiveItor = m_InactiveBtnTabDic.GetEnumerator();
        while (inActiveItor.MoveNext())
        {
            UIChecker.SetActive(inActiveItor.Current.Value,
                inActiveItor.Current.Key != type);
        }

        //设置选中按钮状态
        var activeItor = m_ActivityBtnTabDic.GetEnumerator();
        while (activeItor.MoveNext())
        {
            UIChecker.SetActive(activeItor.Current.Value,
                activeItor.Current.Key == type);
        }
        activeItor.Dispose();
    }

    /// <summary>
    ///环境在副本tab面板切换
    /// </summary>
    ///<param name="type">选中的标签</param>
    public void ChangeUI(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        // The buttons switch at once, even when the panel itself appears only after loading.
        InitTabSelect(type);

        //切换界面
        if (!m_SubPanelUIs.ContainsKey(type))
        {
            // The panel is not loaded yet, so display happens in OnLoadSubPanelOverCallBack.
            OnLoadSubPanel(type);
            return;
        }

        RealToChangeUI(type);
    }

    //加载子面板
    private void OnLoadSubPanel(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        int panelId;
        // Tags with no id, such as InvalidTab, load nothing and show no panel.
        if (m_SubPanelIds.TryGetValue(type, out panelId))
        {
            // type travels through the loader and comes back as param1 in the callback.
            UIManager.LoadUISubPanel(panelId, OnLoadSubPanelOverCallBack, type);
        }
    }

    //子面板加载完成
    private void OnLoadSubPanelOverCallBack(GameObject resItem, object param1)
    {
        GameDefine_Globe.ShenWangDianDetailTag tag =
            (GameDefine_Globe.ShenWangDianDetailTag) param1;
        // If a second load of the same tab finishes after the first, for example after repeated
        // clicks, the extra instance is recycled.
        if (m_SubPanelUIs.ContainsKey(tag))
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_SubPanelUIs.Add(tag, resItem);
        // Parents the panel under the shared container.
        ShenWangDianManager.ResetLoadUI(resItem, m_Panel_Container.transform);

        // The user may have switched tabs while this loaded; the panel stays hidden until its tab
        // is selected again.
        if (m_CurrentTab != tag)
        {
            UIChecker.SetActive(resItem, false);
            return;
        }

        RealToChangeUI(tag);
    }

    /// <summary>
    /// Maps InvalidTab to Attr, as ChangeUIByOuter does, before activating the content.
    /// </summary>
    private void RealToChangeUI(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        if (type == GameDefine_Globe.ShenWangDianDetailTag.InvalidTab)
        {
            type = GameDefine_Globe.ShenWangDianDetailTag.Attr;
        }

        SetActiveContentTab(type);
    }

    private void SetActiveContentTab(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        // Hides every created tab logic first, so at most one tab's content is active.
        CloseAllPanel();

        UpdateCurrentShowUI(type);
    }

    private void UpdateCurrentShowUI(GameDefine_Globe.ShenWangDianDetailTag type)
    {
        // Returns without change while the panel is still loading; the callback calls back here
        // once it arrives.
        if (!m_SubPanelUIs.TryGetValue(type, out var tabPanel))
        {
            return;
        }

        // Refreshes the combat value and hero name for the current hero on every tab display.
        SetCombat(true);
        SetHeroName();

        switch (type)
        {
            case GameDefine_Globe.ShenWangDianDetailTag.Attr:
                // The logic component is attached once to the loaded panel through CheckAndAddComp
                // and reused on later visits.
                if (m_ShenWangAttrLogic == null)
                {
                    m_ShenWangAttrLogic = this.CheckAndAddComp<ShenWangAttrLogic>(tabPanel);
                }

                // Reactivates the component if CloseAllPanel hid it, then refreshes it for the
                // current hero.
                if (!m_ShenWangAttrLogic.gameObject.activeSelf)
                {
                    m_ShenWangAttrLogic.SetRootObjActive(true);
                }
                m_ShenWangAttrLogic.UpdateView(m_ShenWangHeroId);
                break;
            // Legend, Equip and Fetter follow the same pattern as Attr: attach once, reactivate,
            // then UpdateView with the hero id.
            case GameDefine_Globe.ShenWangDianDetailTag.Legend:
                if (m_ShenWangLegendLogic == null)
                {
                    m_ShenWangLegendLogic = this.CheckAndAddComp<ShenWangLegendLogic>(tabPanel);
                }

                if (!m_ShenWangLegendLogic.gameObject.activeSelf)
                {
                    m_ShenWangLegendLogic.SetRootObjActive(true);
                }
                m_ShenWangLegendLogic.UpdateView(m_ShenWangHeroId);
                break;
            case GameDefine_Globe.ShenWangDianDetailTag.Equip:
                if (m_ShenWangEquipLogic == null)
                {
                    m_ShenWangEquipLogic = this.CheckAndAddComp<ShenWangEquipLogic>(tabPanel);
                }

                if (!m_ShenWangEquipLogic.gameObject.activeSelf)
                {
                    m_ShenWangEquipLogic.SetRootObjActive(true);
                }
                m_ShenWangEquipLogic.UpdateView(m_ShenWangHeroId);
                break;
            case GameDefine_Globe.ShenWangDianDetailTag.Fetter:
                if (m_ShenWangFetterLogic == null)
                {
                    m_ShenWangFetterLogic = this.CheckAndAddComp<ShenWangFetterLogic>(tabPanel);
                }

                if (!m_ShenWangFetterLogic.gameObject.activeSelf)
                {
                    m_ShenWangFetterLogic.SetRootObjActive(true);
                }
                m_ShenWangFetterLogic.UpdateView(m_ShenWangHeroId);
                break;
            default:
                break;
        }
    }

    /// <summary>
    ///切换到属性界面
    /// </summary>
    private void SwitchToAttrView()
    {
        // A no-op when Attr is already current; m_CurrentTab is set before ChangeUI so that a
        // pending load callback sees this tab as current.
        if (m_CurrentTab == GameDefine_Globe.ShenWangDianDetailTag.Attr)
            return;

        m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;
        ChangeUI(GameDefine_Globe.ShenWangDianDetailTag.Attr);
    }

    /// <summary>
    /// 切换到传奇界面
    /// </summary>
    private void SwitchToLegendView()
    {
        // Same guard-then-switch pattern as SwitchToAttrView.
        if (m_CurrentTab == GameDefine_Globe.ShenWangDianDetailTag.Legend)
        {
            return;
        }

        m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Legend;
        ChangeUI(GameDefine_Globe.ShenWangDianDetailTag.Legend);
    }

    /// <summary>
    /// 切换到装备界面
    /// </summary>
    private void SwitchToEquipView()
    {
        if (m_CurrentTab == GameDefine_Globe.ShenWangDianDetailTag.Equip)
        {
            return;
        }

        m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Equip;
        ChangeUI(GameDefine_Globe.ShenWangDianDetailTag.Equip);
    }

    /// <summary>
    /// 切换到情缘界面
    /// </summary>
    private void SwitchToFetterView()
    {
        if (m_CurrentTab == GameDefine_Globe.ShenWangDianDetailTag.Fetter)
        {
            return;
        }

        m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Fetter;
        ChangeUI(GameDefine_Globe.ShenWangDianDetailTag.Fetter);
    }

    /// <summary>
    /// 隐藏所有子界面
    /// </summary>
    public void CloseAllPanel()
    {
        // Logic components that were never created are skipped, and only active ones are hidden.
        if (m_ShenWangAttrLogic != null &&
            m_ShenWangAttrLogic.gameObject.activeSelf)
        {
            m_ShenWangAttrLogic.SetRootObjActive(false);
        }

        if (m_ShenWangLegendLogic != null &&
            m_ShenWangLegendLogic.gameObject.activeSelf)
        {
            m_ShenWangLegendLogic.SetRootObjActive(false);
        }

        if (m_ShenWangEquipLogic != null && m_ShenWangEquipLogic.gameObject.activeSelf)
        {
            m_ShenWangEquipLogic.SetRootObjActive(false);
        }

        if (m_ShenWangFetterLogic != null &&
            m_ShenWangFetterLogic.gameObject.activeSelf)
        {
            m_ShenWangFetterLogic.SetRootObjActive(false);
        }
    }
    #endregion

    #region 功能方法

    /// <summary>
    /// 更新当前神王分组里的神王Id列表
    /// </summary>
    /// <param name="groupId"></param>
    private void UpdateCruuentGroupHeroList(int groupId)
    {
        // The same group keeps its existing list, so a changed group roster is not picked up until
        // a different group id is passed.
        if (m_ShenWangGroupId == groupId)
            return;

        m_ShenWangGroupId = groupId;
        m_GroupHerosIdList.Clear();

        // A null list from GetHerosByType leaves the list empty, which hides both arrows.
        var list = m_ShenWangDianData.GetHerosByType(groupId);
        if (null != list)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                m_GroupHerosIdList.Add(list[i].Id);
            }
        }
    }

    /// <summary>
    /// 更新左右箭头状态
    /// </summary>
    private void UpdateLeftAndRightArrowState()
    {
        // IndexOf returns -1 for a hero not in the list. For example, with list [11,12,13]: hero
        // 12 gives index 1 and shows both arrows, hero 13 gives index 2 and hides the right arrow,
        // and an absent hero gives -1 and shows only the right arrow.
        int curIndex = m_GroupHerosIdList.IndexOf(m_ShenWangHeroId);
        UIChecker.SetActive(m_Btn_LeftArrow.gameObject, curIndex > 0);
        UIChecker.SetActive(m_Btn_RightArrow.gameObject, curIndex < m_GroupHerosIdList.Count - 1);
    }

    /// <summary>
    /// 设置tab红点
    /// </summary>
    /// <param name="vRefreshArrtHint"></param>
    /// <param name="vRefreshLegendHint"></param>
    /// <param name="vRefreshEquipHint"></param>
    /// <param name="vRefreshFetterHint"></param>
    private void UpdateTabRedPoint(bool vRefreshArrtHint =false, bool vRefreshLegendHint =false, bool vRefreshEquipHint =false, bool vRefreshFetterHint =false)
    {
        // Each flag refreshes one tab's red point, and unflagged tabs keep their state. The Attr,
        // Legend and Fetter checks return an int where 0 means show the dot, while the Equip check
        // returns a bool.
        SetCombat(true);

        GameObject go;
        bool hint = false;
        if (vRefreshArrtHint)
        {
            go = m_RedPointTabDic[GameDefine_Globe.ShenWangDianDetailTag.Attr];
            hint = (m_ShenWangDianData.CheckShenWangHeroUpHint(m_ShenWangHeroId) ==
                    0);
            UIChecker.SetActive(go, hint);
        }

        if (vRefreshLegendHint)
        {
            go = m_RedPointTabDic[GameDefine_Globe.ShenWangDianDetailTag.Legend];
            hint = (m_ShenWangDianData.CheckShenWangHeroLegendSkillHint(
                        m_ShenWangHeroId) == 0);
            UIChecker.SetActive(go, hint);
        }

        if (vRefreshEquipHint)
        {
            go = m_RedPointTabDic[GameDefine_Globe.ShenWangDianDetailTag.Equip];
            hint = m_ShenWangDianData.CheckShenWangHeroEquipHint(m_ShenWangHeroId);
            UIChecker.SetActive(go, hint);
        }

        if (vRefreshFetterHint)
        {
            go = m_RedPointTabDic[GameDefine_Globe.ShenWangDianDetailTag.Fetter];

            // The Fetter hint is keyed by the hero's Type times 1000, so Type 3 checks 3000; with
            // no data row, this red point is left unchanged.
            var dataBase = FB_HuanJingBaseProvider.Instance.GetDataById(m_ShenWangHeroId);
            if (dataBase != null)
            {
                hint = (m_ShenWangDianData.CheckGroupFetterHint(dataBase.Type * 1000) == 0);
                UIChecker.SetActive(go, hint);
            }
        }
    }

    /// <summary>
    /// 显示合适的默认面板
    /// </summary>
    private void SetRedPointTab()
    {
        // Priority is Legend, then Equip, then Fetter, else Attr; the Attr hint itself is never
        // checked here, so Attr is chosen only when no other hint is pending.
        var dataBase = FB_HuanJingBaseProvider.Instance.GetDataById(m_ShenWangHeroId);
        if (m_ShenWangDianData.CheckShenWangHeroLegendSkillHint(m_ShenWangHeroId) == 0)
        {
            m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Legend;
        }
        else if (m_ShenWangDianData.CheckShenWangHeroEquipHint(m_ShenWangHeroId))
        {
            m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Equip;
        }
        else if (dataBase != null &&
                 m_ShenWangDianData.CheckGroupFetterHint(dataBase.Type * 1000) == 0)
        {
            m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Fetter;
        }
        else
        {
            m_CurrentTab = GameDefine_Globe.ShenWangDianDetailTag.Attr;
        }
    }

    /// <summary>
    /// 战力展示
    /// </summary>
    /// <param name="isShow"></param>
    private void SetCombat(bool isShow)
    {
        // Passing false only hides the root; the existing widget stays for reuse.
        if (!isShow)
        {
            UIChecker.SetActive(m_Obj_CombatRoot, false);
            return;
        }

        UIChecker.SetActive(m_Obj_CombatRoot, true);
        // With no child yet, the widget is taken from the pool when available; otherwise panel 614
        // is loaded asynchronously and shows up later.
        if (m_Obj_CombatRoot.transform.childCount <= 0)
        {
            var combatObj =
                Singleton<GameObjPool>.Instance.AddChild<CombatShow>("Combat",
                    m_Obj_CombatRoot);
            if (combatObj != null)
            {
                // A pool hit goes through the same callback synchronously, so both paths share one
                // setup.
                OnLoadCombatShowRootOverCallBack(combatObj.gameObject, null);
            }
            else
            {
                UIManager.LoadUISubPanel(614, OnLoadCombatShowRootOverCallBack, null);
            }

            return;
        }

        // The widget already exists, so only its value is updated for the current hero.
        SetCombatValue();
    }

    private void OnLoadCombatShowRootOverCallBack(GameObject resItem, object param1)
    {
        // While a 614 load is pending the root has no child, so another SetCombat starts a second
        // load; this guard recycles the later result, and also any result that arrives after
        // PartMemberDispose cleared the root.
        if (m_Obj_CombatRoot == null || m_CombatObj != null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_CombatObj = resItem;
        ShenWangDianManager.ResetLoadUI(resItem, m_Obj_CombatRoot.transform);
        m_CombatShow =
            ComponentFactory.Inst.CheckAndCreateComponent(resItem,
                typeof(CombatShow)) as CombatShow;
        // Reads the current hero id at callback time, so a hero switch made during loading is
        // reflected.
        m_CombatShow.SetCombat(m_ShenWangDianData.GetShenWangHeroCombatValue(m_ShenWangHeroId));
    }

    private void SetCombatValue()
    {
        // Recovers the component from the root's first child when the reference was not stored,
        // for example after a pool hit; with no child, it returns and the load callback sets the
        // value instead.
        if (m_CombatShow == null)
        {
            if (m_Obj_CombatRoot.transform.childCount <= 0)
            {
                return;
            }

            m_CombatShow =
                ComponentFactory.Inst.CheckAndCreateComponent(
                    m_Obj_CombatRoot.transform.GetChild(0).gameObject,
                    typeof(CombatShow)) as CombatShow;
        }

        m_CombatShow.SetCombat(m_ShenWangDianData.GetShenWangHeroCombatValue(m_ShenWangHeroId));
    }

    //设置名字
    private void SetHeroName()
    {
        // With no data row the label keeps the previous hero's name.
        var dataBase = FB_HuanJingBaseProvider.Instance.GetDataById(m_ShenWangHeroId);
        if (dataBase == null)
            return;
        UIManager.SetLabel(m_Lb_Name, dataBase.Name);
    }
    #endregion

    #region Function - aspect

    /// <summary>
    /// Clears the bound references, then unregisters the red-point event.
    /// </summary>
    public override void OnDestroy()
    {
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
        // The four bools are the UpdateTabRedPoint flags in order: Attr, Legend, Equip and Fetter.
        // OnDisable must remove the same delegate.
        CEventManager.Instance.RegisterEvent<bool, bool, bool, bool>(
            EEventType.Event_UpdateShenWangDetailTabRedPoint, UpdateTabRedPoint);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool, bool, bool, bool >(
            EEventType.Event_UpdateShenWangDetailTabRedPoint, UpdateTabRedPoint);
    }
    #endregion

    #region 响应事件

    /// <summary>
    /// 右箭头点击
    /// </summary>
    private void Btn_RightArrow_OnClick()
    {
        // An absent hero gives -1, so the right arrow jumps to the first hero in the list.
        int curIndex = m_GroupHerosIdList.IndexOf(m_ShenWangHeroId);
        if (curIndex >= m_GroupHerosIdList.Count - 1)
        {
            return;
        }
        m_ShenWangHeroId = m_GroupHerosIdList[curIndex + 1];
        // The tab is re-chosen from the new hero's hints before the view switches, so moving
        // heroes can change the open tab.
        SetRedPointTab();
        ChangeUIByOuter(m_CurrentTab);
        UpdateLeftAndRightArrowState();
        UpdateTabRedPoint(true, true, true, true);
        // After the UI update, the manager moves the camera, shows the new hero's model and fixes
        // the camera state.
        m_ShenWangDianManager.SetCameraSubDefaultPos(m_ShenWangHeroId);
        m_ShenWangDianManager.SetShowSubOneModel(m_ShenWangHeroId);
        m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Fixed);
    }

    /// <summary>
    /// 左箭头点击
    /// </summary>
    private void Btn_LeftArrow_OnClick()
    {
        int curIndex = m_GroupHerosIdList.IndexOf(m_ShenWangHeroId);
        // At the first hero, or for a hero not in the list (-1), the click is ignored.
        if (curIndex <= 0)
        {
            return;
        }
        m_ShenWangHeroId = m_GroupHerosIdList[curIndex - 1];
        SetRedPointTab();
        ChangeUIByOuter(m_CurrentTab);
        UpdateLeftAndRightArrowState();
        UpdateTabRedPoint(true, true, true, true);
        m_ShenWangDianManager.SetCameraSubDefaultPos(m_ShenWangHeroId);
        m_ShenWangDianManager.SetShowSubOneModel(m_ShenWangHeroId);
        m_ShenWangDianManager.ChangeState(ShenWangDianCamera.SWDCameraState.Fixed);
    }
    #endregion

    #region 组件部分

    #region 属性绑定

    private void InitAttributes()
    {
        // Binding is by position in the AttributeList: game objects 0 to 6 are the combat root,
        // tab root, four tab items and container, label 0 is the name, and button 0 is the right
        // arrow and button 1 the left. Reordering the list in the prefab breaks this.
        AttributeList the_sAttributeList = transform.GetComponent<AttributeList>();
        m_Obj_CombatRoot = the_sAttributeList.m_lstGameObj[0];
        m_Panel_RightTabRoot = the_sAttributeList.m_lstGameObj[1];
        m_Item_TabAttr = the_sAttributeList.m_lstGameObj[2];
        m_Item_TabLegend = the_sAttributeList.m_lstGameObj[3];
        m_Item_TabEquip = the_sAttributeList.m_lstGameObj[4];
        m_Item_TabFetter = the_sAttributeList.m_lstGameObj[5];
        m_Panel_Container = the_sAttributeList.m_lstGameObj[6];
        m_Lb_Name = the_sAttributeList.m_lstLabel[0];
        m_Btn_RightArrow = the_sAttributeList.m_lstUIButton[0];
        m_Btn_LeftArrow = the_sAttributeList.m_lstUIButton[1];
    }

    private void BindEvents()
    {
        m_Btn_RightArrow.onClick.Add(new EventDelegate(Btn_RightArrow_OnClick));
        m_Btn_LeftArrow.onClick.Add(new EventDelegate(Btn_LeftArrow_OnClick));
    }

    /// <summary>
    /// Only the bound references are cleared; the dictionaries and logic components are kept.
    /// </summary>
    private void PartMemberDispose()
    {
        m_Obj_CombatRoot = null;

        m_Panel_RightTabRoot = null;

        m_Item_TabAttr = null;

        m_Item_TabLegend = null;

        m_Item_TabEquip = null;

        m_Item_TabFetter = null;

        m_Panel_Container = null;

        m_Lb_Name = null;

        m_Btn_RightArrow = null;

        m_Btn_LeftArrow = null;
    }
    #endregion
    #endregion
}
