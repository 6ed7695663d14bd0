/*
 * Shows a compound panel with numbered first-level tabs (TabType), a row of second-level tabs
 * built from config tables, and one sub panel per first-level tab. GetTabBtns runs the setup in a
 * fixed order: SetAttributes wires the prefab objects, InitData groups the rows of four compound
 * tables into first-page to second-page dictionaries, keeping only rows that pass
 * CheckFunctionLock, and Start opens the cached tab. From there SwitchFirstType rebuilds the
 * pooled second tabs, SwitchSecondType highlights one, and SwitchTab shows the matching sub panel
 * and passes it the rows for the current pair. InitPageOfCommond binds each sub panel component
 * when the base class hands over its page object. Events from the tab bar, tab widgets and other
 * panels route back into these same methods, which share curSelectFirstType and
 * curSelectSecondType.
 */
#region 系统命名空间
using System.Collections.Generic;
using UnityEngine;
using System;
using Shark;
#endregion

public class DiamondCompoundPanel : PopUIControl
{
    /// <summary>
    /// Callback type for the one-shot actions that Start runs after the first tab has been opened.
    /// </summary>
    public delegate void OnStartDelegate();

    /// <summary>
    /// Sub panel components stay null until InitPageOfCommond binds them, so every SwitchTab branch
    /// checks for null before calling Init.
    /// </summary>
    private MenPiaoCompoundPanel m_menPiaoHechengPanel;
    private EquipCompoundPanel m_equipHechengPanel;
    private RoleShenZhuangHeChengPanel m_shenZhuangHechengPanel;
    private NormalCompoundPanel m_normalCompoundPanel;
    private PetEquipCompoundPanel m_petEquipHechengPanel;
    private PeiShiCompoundPanel m_peishiCompoundPanel;
    private JuHunComposeUILogic m_JuHunPanel ;
    private BenYuanCompoundPanel m_benYuanCompoundPanel;
    private JieYuanCompoundPanel m_jieYuanCompoundPanel;
    private WarPetEquipCompoundPanel m_warPetEquipCompoundPanel;
    private SoulPowerCompoundPanel m_soulPowerCompoundPanel;
    private GuShenEquipCompoundPanel m_GuShenEquipCompoundPanel;

    /// <summary>
    /// Item compound rows grouped as FirstPage -&gt; SecondPage -&gt; rows, filled by InitData.
    /// Every tab reads its rows from here through GetPage, and its keys also produce second-level
    /// tabs.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<FB_ItemCompoundType>>> compoundData 
        = new Dictionary<int, Dictionary<int, List<FB_ItemCompoundType>>>();
    /// <summary>
    /// Equipment compound rows with the same two-level keying. RoleEquipTab reads its rows from
    /// here, and its keys also add second-level tabs.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<FB_EquipCompoundType>>> equipCompoundData 
        = new Dictionary<int, Dictionary<int, List<FB_EquipCompoundType>>>();
    /// <summary>
    /// ShenZhuang rows keyed the same way. They supply page data to ShenZhuangTab through
    /// GetShenZhuangEquipPage, but InitSecondTab builds no second-level tabs from this dictionary.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>>> shenZhuangEquipCompoundData 
        = new Dictionary<int, Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>>>();
    /// <summary>
    /// PeiShi rows keyed by FirstTab -&gt; SecondTab. They only contribute second-level tabs,
    /// because PeiShiTab is given just the selected second type id.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<FB_PeiShiCompoundType>>> ornamentCompoundData
        = new Dictionary<int, Dictionary<int, List<FB_PeiShiCompoundType>>>();

    /// <summary>
    /// Pool of second-level tab widgets shared by every first tab. It grows when a first tab needs
    /// more widgets than exist and never shrinks; InitSecondTab hides the extra ones.
    /// </summary>
    private List<CompoundSecondTab> compoundSecondTabs = new List<CompoundSecondTab>();

    /// <summary>
    /// Grid that lays out the second-level tab widgets. Set from attribute slot 2.
    /// </summary>
    private UIGrid SecondTabParent;
    /// <summary>
    /// Template object that new second-level tab widgets are instantiated from (attribute slot 3).
    /// </summary>
    private GameObject secondTabObjInstance;
    private UICommonRightDiamondTabs commonTab;
    /// <summary>
    /// Stored by SetNormalOnStartDelegate and SetQuickOnStartDelegate, run once by Start and then
    /// cleared.
    /// </summary>
    private OnStartDelegate m_normalStartDelegate = null;
    private OnStartDelegate m_quickStartDelegate = null;

    /// <summary>
    /// Empty child node, created once in SetAttributes.
    /// </summary>
    GameObject itemRoot01 = null;

    /// <summary>
    /// Holds a TabType value, so valid selections start at 1. The value -1 means nothing has been
    /// selected yet.
    /// </summary>
    private int curSelectFirstType = -1;       // 选中的一级页签
    private int curSelectSecondType = -1;      // 选中的二级页签

    /// <summary>
    /// Read-only view of the selected second-level page id, for the sub panels.
    /// </summary>
    public int CurSelectSecondType { get { return curSelectSecondType; } }

    //页面对应ID 700开始 + Tab索引
    protected override int SubPanelBaseId
    {
        get
        {
            return 700;
        }
    }

    /// <summary>
    /// Values are the first-level page ids used as FirstPage keys in the config rows. The tab bar
    /// counts from zero, so SwitchFirstTypeEx adds 1 and SwitchTab subtracts 1 when it talks to
    /// commonTab.
    /// </summary>
    public enum TabType
    {
        InvalidTab = 0,
        MenPiaoTab = 1,
        NormalTab = 2,
        RoleEquipTab = 3,
        JuHunTab = 4,
        PetEquipTab = 5,
        JieYuanTab = 6,
        WarPetEquipTab = 7,
        SoulPowerTab = 8,
        ShenZhuangTab = 9,
        GuShenEquipTab = 10,
        PeiShiTab =11,
    }

    protected override bool IsCommonTabs { get { return true; } }

    /// <summary>
    /// Setup order matters: Start needs the grid and template from SetAttributes and the
    /// dictionaries from InitData, so they must be ready before it runs.
    /// </summary>
    protected override void GetTabBtns()
    {
        UIManager.CloseUI(UIInfo.ComposeDescribePanel);
        SetAttributes();
        InitData();
        Start();
    }

    private void SetAttributes()
    {
        // The attribute list slots are fixed by the prefab: 0 tab bar, 1 title, 2 tab grid, 3 tab
        // template, 4 effect root.
        AttributeList attributes = GetAttrList();

        SecondTabParent = attributes.m_lstGameObj[2].GetComponent<UIGrid>();
        secondTabObjInstance = attributes.m_lstGameObj[3];

        var title = CheckAndAddComp<UICommonTitle>(attributes.m_lstGameObj[1]);
        title.Init(UIInfo.DiamondCompoundPanel, true, true, MONEYTYPE.MT_QuanYi, MONEYTYPE.MT_JinBi, MONEYTYPE.MT_ZUANSHI);
        // The title's close button goes through CloseBtnOnClick, so the PeiShi panel follow-up
        // runs on close.
        title.closeCallBack = CloseBtnOnClick;

        commonTab = CheckAndAddComp<UICommonRightDiamondTabs>(attributes.m_lstGameObj[0]);
        // The tab bar is initialised with the title it sits next to.
        commonTab.InitTabs(title, false);

        // Effect root that SwitchTab shows for some tabs and hides for others. It can also be
        // toggled by event through SetCzEffectActive.
        m_czEffectRoot = attributes.m_lstGameObj[4];

        // Guard so that running the setup again does not create another empty node.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        MainPanel = transform.Find("MainPanel");
    }


    GameObject m_czEffectRoot;

    /// <summary>
    /// Also registered for Event_SwitchPanel, so it can run again while the panel is open. The
    /// cached tab id reopens the last tab shown; a value of 0 or less falls back to MenPiaoTab (1).
    /// </summary>
    private void Start()
    {
        int lastUIInfo = UIManager.GetCacheUIInfo();
        if (lastUIInfo <= 0)
        {
            lastUIInfo = (int)TabType.MenPiaoTab;
        }
        // The tab is opened before the one-shot delegates run, so they act on a sub panel that is
        // already set up.
        SwitchFirstType(lastUIInfo);

        if (m_normalStartDelegate != null)
        {
            m_normalStartDelegate();
            // Cleared after running, so a later Start triggered by Event_SwitchPanel does not
            // repeat the action.
            m_normalStartDelegate = null;
        }

        if (m_quickStartDelegate != null)
        {
            m_quickStartDelegate();
            m_quickStartDelegate = null;
        }

        // Resets the inlay item id to -1 after the delegates have run.
        GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = -1;
    }

    /// <summary>
    /// Each registration here has a matching entry in UnRegisterEvent with the same handler; keep
    /// the two lists in step.
    /// </summary>
    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, SwitchFirstType);
        // Tab widgets fire this event with first = 0, which SwitchSecondType replaces with the
        // current first tab.
        CEventManager.Instance.RegisterEvent<int,int>(EEventType.Event_SelectSecondCompoundType, SwitchSecondType);
        // This event carries a zero-based tab bar index; SwitchFirstTypeEx turns it into a TabType
        // value.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchFirstTypeEx);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, Start);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, SetCzEffectActive);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SetDiamondCompoundPanelActiveTab, SwitchFirstType);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_SelectSecondCompoundType, SwitchSecondType);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchFirstTypeEx);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, Start);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetDiamondCzEffectActive, SetCzEffectActive);
    }

    /// <summary>
    /// Lets other panels show or hide the effect root by event. SwitchTab overrides the setting on
    /// the next tab switch, except for unlisted tab values.
    /// </summary>
    private void SetCzEffectActive(bool isActive)
    {
        m_czEffectRoot.SetActive(isActive);
    }

    /// <summary>
    /// Only one delegate is kept; a second call before Start replaces the first.
    /// </summary>
    public void SetNormalOnStartDelegate(OnStartDelegate vOnStartDelegate)
    {
        m_normalStartDelegate = vOnStartDelegate;
    }

    /// <summary>
    /// Works like SetNormalOnStartDelegate, and Start runs this one after the normal delegate.
    /// </summary>
    public void SetQuickOnStartDelegate(OnStartDelegate vOnStartDelegate)
    {
        m_quickStartDelegate = vOnStartDelegate;
    }

    /// <summary>
    /// Groups each table's rows into its dictionary under first page and second page, keeping rows
    /// in table order within each list. For example, item rows (1,101), (1,101), (1,102) give
    /// compoundData[1] = {101: [row0, row1], 102: [row2]}. A row is skipped unless both of its page
    /// ids pass CheckFunctionLock.
    /// </summary>
    private void InitData()
    {
        var itemData = FB_ItemCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < itemData.Count; i++)
        {
            // Only item rows are also checked for negative page ids; the other three tables rely
            // on CheckFunctionLock alone.
            if (itemData[i].FirstPage < 0 || itemData[i].SecondPage < 0 || !CheckFunctionLock(itemData[i].FirstPage) || !CheckFunctionLock(itemData[i].SecondPage))
            {
                continue;
            }
            
            // The first row seen for a first page creates its inner dictionary, and the first row
            // seen for a second page creates its list. Later rows are appended.
            if (compoundData.ContainsKey(itemData[i].FirstPage))
            {
                Dictionary<int, List<FB_ItemCompoundType>> data1 = compoundData[itemData[i].FirstPage];
                if (data1.ContainsKey(itemData[i].SecondPage))
                {
                    data1[itemData[i].SecondPage].Add(itemData[i]);
                }
                else
                {
                    List<FB_ItemCompoundType> data2 = new List<FB_ItemCompoundType>() { itemData[i], };
                    data1.Add(itemData[i].SecondPage, data2);
                }
            }
            else
            {
                List<FB_ItemCompoundType> data = new List<FB_ItemCompoundType>() { itemData[i], };
                Dictionary<int, List<FB_ItemCompoundType>> newData = new Dictionary<int, List<FB_ItemCompoundType>>();
                newData.Add(itemData[i].SecondPage, data);
                compoundData.Add(itemData[i].FirstPage, newData);
            }
        }

        var equipData = FB_EquipCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < equipData.Count; i++)
        {
            if (!CheckFunctionLock(equipData[i].FirstPage) || !CheckFunctionLock(equipData[i].SecondPage))
            {
                continue;
            }

            if (equipCompoundData.ContainsKey(equipData[i].FirstPage))
            {
                Dictionary<int, List<FB_EquipCompoundType>> data1 = equipCompoundData[equipData[i].FirstPage];
                if (data1.ContainsKey(equipData[i].SecondPage))
                {
                    data1[equipData[i].SecondPage].Add(equipData[i]);
                }
                else
                {
                    List<FB_EquipCompoundType> data2 = new List<FB_EquipCompoundType>();
                    data2.Add(equipData[i]);
                    data1.Add(equipData[i].SecondPage, data2);
                }
            }
            else
            {
                List<FB_EquipCompoundType> data = new List<FB_EquipCompoundType>();
                data.Add(equipData[i]);
                Dictionary<int, List<FB_EquipCompoundType>> newData = new Dictionary<int, List<FB_EquipCompoundType>>();
                newData.Add(equipData[i].SecondPage, data);
                equipCompoundData.Add(equipData[i].FirstPage, newData);
            }
        }

        var shenZhuangData = FB_EquipCompoundTypeShenZhuangProvider.Instance.ListData;
        for (int i = 0; i < shenZhuangData.Count; i++)
        {
            if (!CheckFunctionLock(shenZhuangData[i].FirstPage) || !CheckFunctionLock(shenZhuangData[i].SecondPage))
            {
                continue;
            }

            if (shenZhuangEquipCompoundData.ContainsKey(shenZhuangData[i].FirstPage))
            {
                Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>> data1 = shenZhuangEquipCompoundData[shenZhuangData[i].FirstPage];
                if (data1.ContainsKey(shenZhuangData[i].SecondPage))
                {
                    data1[shenZhuangData[i].SecondPage].Add(shenZhuangData[i]);
                }
                else
                {
                    List<FB_EquipCompoundTypeShenZhuang> data2 = new List<FB_EquipCompoundTypeShenZhuang>();
                    data2.Add(shenZhuangData[i]);
                    data1.Add(shenZhuangData[i].SecondPage, data2);
                }
            }
            else
            {
                List<FB_EquipCompoundTypeShenZhuang> data = new List<FB_EquipCompoundTypeShenZhuang>();
                data.Add(shenZhuangData[i]);
                Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>> newData = new Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>>();
                newData.Add(shenZhuangData[i].SecondPage, data);
                shenZhuangEquipCompoundData.Add(shenZhuangData[i].FirstPage, newData);
            }
        }

        // PeiShi rows use FirstTab and SecondTab rather than FirstPage and SecondPage, but they
        // are grouped in the same way.
        var ornamentList = FB_PeiShiCompoundTypeProvider.Instance.ListData;
        for (int i = 0; i < ornamentList.Count; i++)
        {
            if (!CheckFunctionLock(ornamentList[i].FirstTab) || !CheckFunctionLock(ornamentList[i].SecondTab))
            {
                continue;
            }

            if (ornamentCompoundData.ContainsKey(ornamentList[i].FirstTab))
            {
                Dictionary<int, List<FB_PeiShiCompoundType>> data1 = ornamentCompoundData[ornamentList[i].FirstTab];
                if (data1.ContainsKey(ornamentList[i].SecondTab))
                {
                    data1[ornamentList[i].SecondTab].Add(ornamentList[i]);
                }
                else
                {
                    List<FB_PeiShiCompoundType> data2 = new List<FB_PeiShiCompoundType>();
                    data2.Add(ornamentList[i]);
                    data1.Add(ornamentList[i].SecondTab, data2);
                }
            }
            else
            {
                List<FB_PeiShiCompoundType> data = new List<FB_PeiShiCompoundType>();
                data.Add(ornamentList[i]);
                Dictionary<int, List<FB_PeiShiCompoundType>> newData = new Dictionary<int, List<FB_PeiShiCompoundType>>();
                newData.Add(ornamentList[i].SecondTab, data);
                ornamentCompoundData.Add(ornamentList[i].FirstTab, newData);
            }
        }
    }

    /// <summary>
    /// Returns null when either key is missing. SwitchTab and InitPageOfCommond pass that null
    /// straight into the sub panel Init calls.
    /// </summary>
    List<FB_ItemCompoundType> GetPage(int page1, int page2)
    {
        if(compoundData.ContainsKey(page1))
        {
            Dictionary<int, List<FB_ItemCompoundType>> data = compoundData[page1];
            if(data.ContainsKey(page2))
            {
                return data[page2];
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Same lookup over equipCompoundData. Returns null on a missing key.
    /// </summary>
    List<FB_EquipCompoundType> GetEquipPage(int page1, int page2)
    {
        if (equipCompoundData.ContainsKey(page1))
        {
            Dictionary<int, List<FB_EquipCompoundType>> data = equipCompoundData[page1];
            if (data.ContainsKey(page2))
            {
                return data[page2];
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Same lookup over shenZhuangEquipCompoundData. Returns null on a missing key.
    /// </summary>
    List<FB_EquipCompoundTypeShenZhuang> GetShenZhuangEquipPage(int page1, int page2)
    {
        if (shenZhuangEquipCompoundData.ContainsKey(page1))
        {
            Dictionary<int, List<FB_EquipCompoundTypeShenZhuang>> data = shenZhuangEquipCompoundData[page1];
            if (data.ContainsKey(page2))
            {
                return data[page2];
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// A page id passes only if it has a compound setting row. It then passes when that row's
    /// FunctionOpenID has no function base row, or when the player's function-open bit set has that
    /// function's bit on. This guarantees that every key kept by InitData has a setting row, which
    /// CompoundSecondTab.UpdateData relies on.
    /// </summary>
    private bool CheckFunctionLock(int id)
    {
        var temp = FB_ItemCompoundTypeSettingProvider.Instance.GetDataById(id);
        if (temp == null)
        {
            return false;
        }

        byte[] _functionOpen = GameManager.gameManager.PlayerDataPool.FunctionOpen;
        var _temp = FB_FunctionBaseProvider.Instance.GetDataById(temp.FunctionOpenID);
        if (_temp == null)
        {
            return true;
        }

        // The bit index is the function base row's ID, looked up in the player's FunctionOpen byte
        // array.
        return BitOperator.GetBitFlag(_functionOpen, _temp.ID);
    }

    /// <summary>
    /// Converts a zero-based tab bar index to a TabType value, e.g. 0 -&gt; 1 (MenPiaoTab), 3 -&gt;
    /// 4 (JuHunTab).
    /// </summary>
    private void SwitchFirstTypeEx(int id)
    {
        SwitchFirstType(id + 1);
    }

    /// <summary>
    /// 选中一级页签
    /// </summary>
    private void SwitchFirstType(int id)
    {
        // The id is not checked. An id with no rows leaves every second tab hidden, and SwitchTab
        // falls through to its default branch for values outside TabType.
        curSelectFirstType = id;
        InitSecondTab();
    }

    /// <summary>
    /// 初始化二级页签
    /// </summary>
    private void InitSecondTab()
    {
        // 15000 is the starting value for the minimum search. If no table has rows for this first
        // page it stays 15000, and it is then passed on as the second type, which matches no tab.
        int minPage = 15000;
        // One running index over all three dictionaries, so pool slots are filled in order: item
        // pages first, then equipment pages, then PeiShi pages.
        int tabIndex = 0;

        if (compoundData.ContainsKey(curSelectFirstType))
        {
            // A second-page key found in more than one of these dictionaries gets a widget for
            // each, and SwitchSecondType will highlight all of them.
            foreach (KeyValuePair<int, List<FB_ItemCompoundType>> kv in compoundData[curSelectFirstType])
            {
                // Reuses a pooled widget, which reloads its id and label through UpdateData.
                if (compoundSecondTabs.Count > tabIndex)
                {
                    compoundSecondTabs[tabIndex].UpdateData(kv.Key);
                    compoundSecondTabs[tabIndex].SetActive(true);
                }
                else
                {
                    // Pool exhausted: instantiate the template under the grid, reset its local
                    // transform so the grid controls placement, and add it to the pool.
                    GameObject tabObj = Instantiate(secondTabObjInstance);
                    tabObj.transform.SetParent(SecondTabParent.transform);
                    tabObj.name = kv.Key.ToString();
                    tabObj.transform.localPosition = Vector3.zero;
                    tabObj.transform.localScale = Vector3.one;
                    tabObj.SetActive(true);
                    CompoundSecondTab tab = new CompoundSecondTab(kv.Key, tabObj);
                    compoundSecondTabs.Add(tab);
                }
                // The default selection is the smallest second-page id, whatever the display
                // order. For example, keys 103, 101, 102 give 101.
                if (minPage > kv.Key)
                {
                    minPage = kv.Key;
                }
                tabIndex++;
            }
        }
        if (equipCompoundData.ContainsKey(curSelectFirstType))
        {
            foreach (KeyValuePair<int, List<FB_EquipCompoundType>> kv in equipCompoundData[curSelectFirstType])
            {
                if (compoundSecondTabs.Count > tabIndex)
                {
                    compoundSecondTabs[tabIndex].UpdateData(kv.Key);
                    compoundSecondTabs[tabIndex].SetActive(true);
                }
                else
                {
                    GameObject tabObj = Instantiate(secondTabObjInstance);
                    tabObj.transform.SetParent(SecondTabParent.transform);
                    tabObj.name = kv.Key.ToString();
                    tabObj.transform.localPosition = Vector3.zero;
                    tabObj.transform.localScale = Vector3.one;
                    tabObj.SetActive(true);
                    CompoundSecondTab tab = new CompoundSecondTab(kv.Key, tabObj);
                    compoundSecondTabs.Add(tab);
                }
                if (minPage > kv.Key)
                {
                    minPage = kv.Key;
                }
                tabIndex++;
            }
        }

        if (ornamentCompoundData.ContainsKey(curSelectFirstType))
        {
            foreach (KeyValuePair<int, List<FB_PeiShiCompoundType>> kv in ornamentCompoundData[curSelectFirstType])
            {
                if (compoundSecondTabs.Count > tabIndex)
                {
                    compoundSecondTabs[tabIndex].UpdateData(kv.Key);
                    compoundSecondTabs[tabIndex].SetActive(true);
                }
                else
                {
                    GameObject tabObj = Instantiate(secondTabObjInstance);
                    tabObj.transform.SetParent(SecondTabParent.transform);
                    tabObj.name = kv.Key.ToString();
                    tabObj.transform.localPosition = Vector3.zero;
                    tabObj.transform.localScale = Vector3.one;
                    tabObj.SetActive(true);
                    CompoundSecondTab tab = new CompoundSecondTab(kv.Key, tabObj);
                    compoundSecondTabs.Add(tab);
                }
                if (minPage > kv.Key)
                {
                    minPage = kv.Key;
                }
                tabIndex++;
            }
        }

        // Hides pooled widgets left over from a first tab that had more second pages.
        for (int i = tabIndex; i < compoundSecondTabs.Count; i++)
        {
            compoundSecondTabs[i].SetActive(false);
        }

        // Re-lays out the grid after widgets were shown or hidden.
        SecondTabParent.Reposition();

        // Always selects the smallest page when a first tab is opened.
        SwitchSecondType(curSelectFirstType, minPage);
    }

    /// <summary>
    /// Entry point from tab clicks (first = 0), from InitSecondTab, from SelectNextPage and from
    /// outside callers. A value of 0 or less for first keeps the current first tab.
    /// </summary>
    public void SwitchSecondType(int first, int id)
    {
        if (first <= 0)
        {
            first = curSelectFirstType;
        }
        // The id is not checked against the pool; an unknown id leaves every widget unhighlighted.
        curSelectSecondType = id;
        
        for (int i = 0; i < compoundSecondTabs.Count; i++)
        {
            CompoundSecondTab tab = compoundSecondTabs[i];
            tab.SetSelect(tab.id == id);
        }
        // SwitchTab chooses the sub panel from first but reads its rows with curSelectFirstType,
        // so the two should agree.
        SwitchTab(first);
    }

    /// <summary>
    /// Moves to the widget after curPage in pool order, searching the whole pool. For example, pool
    /// ids [101, 102, 103]: curPage 102 gives index 2 and selects 103; curPage 103 gives index 3,
    /// which is past the end, so it wraps to 101.
    /// </summary>
    public void SelectNextPage(int first, int curPage)
    {
        int index = -1;
        for (int i = 0; i < compoundSecondTabs.Count; i++)
        {
            if (compoundSecondTabs[i].id == curPage)
            {
                index = i + 1;
                break;
            }
        }

        // Wraps to the first widget when curPage is last or not found, and clears the inlay item
        // id. With an empty pool the current second type is kept.
        if (index > compoundSecondTabs.Count - 1 || index == -1)
        {
            GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = -1;
            if (compoundSecondTabs.Count > 0)
            {
                curSelectSecondType = compoundSecondTabs[0].id;
            }
        }
        else
        {
            curSelectSecondType = compoundSecondTabs[index].id;
        }

        SwitchSecondType(first, curSelectSecondType);
    }
    #region 二级页签
    /// <summary>
    /// Wraps one second-level tab widget. The object must have children named Select and Default, a
    /// UILabel below it and a UIButton on it.
    /// </summary>
    private class CompoundSecondTab
    {
        public int id = -1;
        private GameObject obj;
        private GameObject defaultIcon;
        private GameObject selectIcon;

        private UILabel label;
        private FB_ItemCompoundTypeSetting data = null;

        /// <summary>
        /// The click handler is added only here. Reuse goes through UpdateData, so a pooled widget
        /// never gets a second handler.
        /// </summary>
        public CompoundSecondTab(int id, GameObject obj)
        {
            this.obj = obj;
            selectIcon = obj.transform.Find("Select").gameObject;
            defaultIcon = obj.transform.Find("Default").gameObject;
            label = obj.GetComponentInChildren<UILabel>();
            obj.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClick));

            UpdateData(id);
        }

        /// <summary>
        /// Renames the object and relabels it from the compound setting row for the id. Every id
        /// coming from InitData has such a row, because CheckFunctionLock rejects ids without one.
        /// </summary>
        public void UpdateData(int id)
        {
            this.id = id;
            this.obj.name = id.ToString();
            data = FB_ItemCompoundTypeSettingProvider.Instance.GetDataById(id);
            label.text = data.Name;
        }

        /// <summary>
        /// Sends 0 as the first type so that SwitchSecondType keeps the current first tab.
        /// </summary>
        void OnClick()
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SelectSecondCompoundType, 0, id);
        }

        public void SetActive(bool state)
        {
            this.obj.SetActive(state);
        }

        /// <summary>
        /// Shows the Select icon and hides the Default icon when selected, the reverse otherwise,
        /// and sets a different label color for each state.
        /// </summary>
        public void SetSelect(bool state)
        {
            this.defaultIcon.SetActive(!state);
            this.selectIcon.SetActive(state);

            if(state)
            {
                UIManager.SetLabelColor(label, "[2D303CFF]");
            }
            else
            {
                UIManager.SetLabelColor(label, "[B8D7FFFF]");
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Page id -1 may always be shown; every other id follows the base class rule.
    /// </summary>
    protected override bool CanShowPage(int nId)
    {
        if (nId == -1)
        { return true; }
        return base.CanShowPage(nId);
    }
    
    /// <summary>
    /// tabIndex is a TabType value. Each case shows or hides the effect root, activates the page
    /// when its component is not bound yet or its object is inactive, and then, if the component is
    /// bound, re-initialises it with the current rows.
    /// </summary>
    private void SwitchTab(int tabIndex)
    {
        // May be null when the current pair has no item rows.
        List<FB_ItemCompoundType> UIData = GetPage(curSelectFirstType, curSelectSecondType);
        switch ((TabType)tabIndex)
        {
            case TabType.NormalTab:
                // The effect root is shown for NormalTab, MenPiaoTab, PetEquipTab and
                // WarPetEquipTab and hidden for the other listed tabs. The default branch leaves
                // it as it was.
                m_czEffectRoot.SetActive(true);
                if (m_normalCompoundPanel == null || !m_normalCompoundPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); };
                if (m_normalCompoundPanel != null)
                {
                    m_normalCompoundPanel.Init(UIData);
                }
                break;
            case TabType.MenPiaoTab:
                m_czEffectRoot.SetActive(true);
                if (m_menPiaoHechengPanel == null || !m_menPiaoHechengPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); };
                if (m_menPiaoHechengPanel != null)
                {
                    m_menPiaoHechengPanel.Init(UIData, curSelectSecondType);
                }
                break;
            case TabType.RoleEquipTab:
                m_czEffectRoot.SetActive(false);
                if (m_equipHechengPanel == null || !m_equipHechengPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); };
                if (m_equipHechengPanel != null)
                {
                    List<FB_EquipCompoundType> UIEquipData = GetEquipPage(curSelectFirstType, curSelectSecondType);
                    // Equipment tabs get both their own table's rows and the item rows for the
                    // same page pair.
                    m_equipHechengPanel.Init(UIEquipData, UIData);
                }
                break;
            case TabType.ShenZhuangTab:
                m_czEffectRoot.SetActive(false);
                if (m_shenZhuangHechengPanel == null || !m_shenZhuangHechengPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); };
                if (m_shenZhuangHechengPanel != null)
                {
                    List<FB_EquipCompoundTypeShenZhuang> UIEquipData = GetShenZhuangEquipPage(curSelectFirstType, curSelectSecondType);
                    m_shenZhuangHechengPanel.Init(UIEquipData, UIData);
                }
                break;
            case TabType.JuHunTab:
                m_czEffectRoot.SetActive(false);
                if(m_JuHunPanel == null || !m_JuHunPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); };
                if (m_JuHunPanel != null)
                {
                    m_JuHunPanel.Init(UIData);
                }
                break;
            case TabType.PetEquipTab:
                m_czEffectRoot.SetActive(true);
                if (m_petEquipHechengPanel == null || !m_petEquipHechengPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); }
                if (m_petEquipHechengPanel != null)
                {
                    m_petEquipHechengPanel.Init(UIData);
                }                
                break;
            case TabType.PeiShiTab:
                m_czEffectRoot.SetActive(false);
                if (m_peishiCompoundPanel == null || !m_peishiCompoundPanel.gameObject.activeSelf) {SetPanelActiveOfCommond(tabIndex);}
                if(m_peishiCompoundPanel != null)
                {
                    // PeiShiTab receives only the second type id, not any rows.
                    m_peishiCompoundPanel.Init(this.curSelectSecondType);
                }
                break;

            case TabType.JieYuanTab:
                m_czEffectRoot.SetActive(false);
                if (m_jieYuanCompoundPanel == null || !m_jieYuanCompoundPanel.gameObject.activeSelf)
                {
                    SetPanelActiveOfCommond(tabIndex);
                }

                if (m_jieYuanCompoundPanel != null)
                {
                    m_jieYuanCompoundPanel.Init(UIData);
                }
                break;
            case TabType.WarPetEquipTab:
                m_czEffectRoot.SetActive(true);

                if (m_warPetEquipCompoundPanel == null || !m_warPetEquipCompoundPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); }
                if (m_warPetEquipCompoundPanel != null)
                {
                    m_warPetEquipCompoundPanel.Init(UIData);
                }
                break;
            case TabType.SoulPowerTab:
                m_czEffectRoot.SetActive(false);
                if (m_soulPowerCompoundPanel == null || !m_soulPowerCompoundPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); }
                if (m_soulPowerCompoundPanel != null)
                {
                    m_soulPowerCompoundPanel.Init(UIData);
                }
                break;
            case TabType.GuShenEquipTab:
                m_czEffectRoot.SetActive(false);
                if (m_GuShenEquipCompoundPanel == null || !m_GuShenEquipCompoundPanel.gameObject.activeSelf) { SetPanelActiveOfCommond(tabIndex); }
                if (m_GuShenEquipCompoundPanel != null)
                {
                    m_GuShenEquipCompoundPanel.Init(UIData);
                }
                break;
            default:
                break;
        }
        // Caches the tab so that the next Start reopens it. The tab bar counts from zero, hence
        // the -1.
        UIManager.AddCacheUIInfo(tabIndex);
        commonTab.SwitchTab(tabIndex - 1);
    }
    

    /// <summary>
    /// Called with the page object for a tab index. It binds the matching component
    /// (CheckAndAddComp), registers it with AddCompentList and initialises it with the current
    /// rows. A null object is ignored.
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {
        if (go == null)
        {
            return;
        }

        List<FB_ItemCompoundType> UIData = GetPage(curSelectFirstType, curSelectSecondType);
        switch ((TabType)nIndex)
        {
            case TabType.NormalTab:
                {
                    m_normalCompoundPanel = CheckAndAddComp<NormalCompoundPanel>(go);
                    AddCompentList(m_normalCompoundPanel);
                    // Only NormalTab and MenPiaoTab get a ParentPanel reference back to this
                    // panel.
                    m_normalCompoundPanel.ParentPanel = this;
                    m_normalCompoundPanel.Init(UIData);
                }
                break;
            case TabType.MenPiaoTab:
                {
                    m_menPiaoHechengPanel = CheckAndAddComp<MenPiaoCompoundPanel>(go);
                    AddCompentList(m_menPiaoHechengPanel);
                    m_menPiaoHechengPanel.ParentPanel = this;
                    m_menPiaoHechengPanel.Init(UIData, curSelectSecondType);
                }
                break;
            case TabType.RoleEquipTab:
                {
                    m_equipHechengPanel = CheckAndAddComp<EquipCompoundPanel>(go);
                    AddCompentList(m_equipHechengPanel);
                    List<FB_EquipCompoundType> UIEquipData = GetEquipPage(curSelectFirstType, curSelectSecondType);
                    m_equipHechengPanel.Init(UIEquipData, UIData);
                }
                break;
            case TabType.ShenZhuangTab:
                {
                    m_shenZhuangHechengPanel = CheckAndAddComp<RoleShenZhuangHeChengPanel>(go);
                    AddCompentList(m_shenZhuangHechengPanel);
                    List<FB_EquipCompoundTypeShenZhuang> UIEquipData = GetShenZhuangEquipPage(curSelectFirstType, curSelectSecondType);
                    m_shenZhuangHechengPanel.Init(UIEquipData, UIData);
                }
                break;
            case TabType.JuHunTab:
                {
                    m_JuHunPanel = CheckAndAddComp<JuHunComposeUILogic>(go);
                    AddCompentList(m_JuHunPanel);
                    m_JuHunPanel.Init(UIData);
                }
                break;
            case TabType.PetEquipTab:
                {
                    m_petEquipHechengPanel = CheckAndAddComp<PetEquipCompoundPanel>(go);
                    AddCompentList(m_petEquipHechengPanel);
                    m_petEquipHechengPanel.Init(UIData);
                }

                break;
            case TabType.PeiShiTab:
                {
                    m_peishiCompoundPanel = CheckAndAddComp<PeiShiCompoundPanel>(go);
                    AddCompentList(m_peishiCompoundPanel);
                    m_peishiCompoundPanel.Init(this.curSelectSecondType);
                }
                break;

            case TabType.JieYuanTab:
                {
                    m_jieYuanCompoundPanel = CheckAndAddComp<JieYuanCompoundPanel>(go);
                    AddCompentList(m_jieYuanCompoundPanel);
                    m_jieYuanCompoundPanel.Init(UIData);
                }
                break;
            case TabType.WarPetEquipTab:
                {
                    m_warPetEquipCompoundPanel = CheckAndAddComp<WarPetEquipCompoundPanel>(go);
                    AddCompentList(m_warPetEquipCompoundPanel);
                    m_warPetEquipCompoundPanel.Init(UIData);
                }
                break;
            case TabType.SoulPowerTab:
                {
                    m_soulPowerCompoundPanel = CheckAndAddComp<SoulPowerCompoundPanel>(go);
                    AddCompentList(m_soulPowerCompoundPanel);
                    m_soulPowerCompoundPanel.Init(UIData);
                }
                break;
            case TabType.GuShenEquipTab:
                {
                    m_GuShenEquipCompoundPanel = CheckAndAddComp<GuShenEquipCompoundPanel>(go);
                    AddCompentList(m_GuShenEquipCompoundPanel);
                    m_GuShenEquipCompoundPanel.Init(UIData);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();

        if (UIManager.GetUIByUIInfo(UIInfo.DiamondCompoundPanel) != null)
        {
            GameObject uiTarget = UIManager.GetUIByUIInfo(UIInfo.PeiShiUIPanel);
            if (uiTarget != null)
            {
                uiTarget.transform.localPosition = Vector3.zero;
                PeiShiUILogic logic = CheckAndAddComp<PeiShiUILogic>(uiTarget);
                CEventManager.Instance.FireEvent<EPeiShiType>(EEventType.Event_InitPeiShiPanel, logic.Type);
            }
        }
    }
}
