/*
 * Drives the BenYuan main window, which shows equipped items in seven slots with red-point markers
 * and slot effects, and lists bag items in a recycled grid five columns wide. Awake resets state,
 * binds the prefab controls by index from an AttributeList, fills the slots and the bag, starts
 * the effects and registers for data-change events. The step, type and part dropdowns each write
 * one entry of m_SelectIndex and rebuild the bag through GetBagListBySelect, which filters, sorts
 * and packs items into rows that OnRenderWrapContent draws on demand. Clicking an equip slot
 * rebuilds through GetBagListBySelect1 instead, whose local CompareTo moves the chosen component
 * to the front.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 本源总界面
/// </summary>
public class BenYuanMainUI : ComponentBase
{
    /// <summary>
    /// Kind of filter most recently touched; the dropdown handlers set Step, Type or Part, and the
    /// mask handlers set None.
    /// </summary>
    private enum ESelectType
    {
        Invalid = 0,
        Step = 1,
        Type = 2,
        Part = 3,
        None = 4
    }

    //ScrollView
    private UIScrollView m_ScrollView;
    //WrapContent
    private UICustomWrapContent m_WrapContent;
    //特效父物体
    private GameObject m_EffectParents;
    //阶面板
    private GameObject m_StepPanel;
    //类型面板
    private GameObject m_TypePanel;
    //部件面板
    private GameObject m_PartPanel;
    //阶
    private GameObject m_StepButton;
    //类型
    private GameObject m_TypeButton;
    //部件
    private GameObject m_PartButton;

    //装备
    private BenYuanItemCtrl[] m_Equip = new BenYuanItemCtrl[7];
    //红点
    private GameObject[] m_RedPoints = new GameObject[7];
    //特效
    private GameObject[] m_Effects = new GameObject[5];

    //背包列数
    private int BAG_COLUMNS = 5;
    //背包容量
    private int BAG_CAPACITY = 500;

    /// <summary>
    /// Wraps m_WrapContent; its OnRenderEvent is pointed at OnRenderWrapContent, which fills one
    /// grid row per call.
    /// </summary>
    private UIWrapContentHelper m_WrapContentHelper;

    //背包
    private List<List<SMDBenYuanItemUnit>> m_BagList;
    //装备
    private List<SMDBenYuanItemUnit> m_EquipList;

    //选择的物品种类
    private ESelectType m_SelectType;
    /// <summary>
    /// Three bag filters, each -1 when off: entry 0 is the highest step to keep, entry 1 a type
    /// code (1 keeps quality 2, 2 keeps quality above 2), entry 2 the component value to match.
    /// </summary>
    private List<int> m_SelectIndex;

    /// <summary>
    /// Last button picked in each dropdown; clicking the same button again skips the refresh and
    /// only closes the panels.
    /// </summary>
    private GameObject m_LastStepBtn;
    private GameObject m_LastTypeBtn;
    private GameObject m_LastPartBtn;
    private GameObject m_LastEquipPartBtn;

    /// <summary>
    /// Looked up through the global player data pool on every access, so it always reflects the
    /// current pool entry.
    /// </summary>
    private BenYuanData BenYuanData
    {
        get { return GameManager.gameManager.PlayerDataPool.BenYuanData; }
    }

    /// <summary>
    /// The order matters: fields and controls must exist before the wrap helper is built, and the
    /// slots must be filled before Start runs InitEffect, which reads their visibility.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        // Rendering is hooked up before the first refresh so the initial Refresh call already
        // draws rows through OnRenderWrapContent.
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        
        // All three dropdown panels start closed; OnSelectBtnClick opens them.
        m_StepPanel.SetActive(false);
        m_TypePanel.SetActive(false);
        m_PartPanel.SetActive(false);

        //装备和背包
        RefreshEquipAndBag();

        // Start and OnEnable are invoked directly here, so effects are set from the slots just
        // filled and the three data events are registered as soon as the window wakes.
        Start();
        OnEnable();
    }
    
    /// <summary>
    /// Component value of the equip slot last clicked; while it is not above zero, CompareTo has no
    /// preferred component.
    /// </summary>
    private int m_CurSelectComponent = -1;
    
    /// <summary>
    /// Puts every field back to its start value, so each Awake begins with all filters off and no
    /// chosen slot.
    /// </summary>
    private void InitVariables()
    {
        m_Equip = new BenYuanItemCtrl[7];
        m_RedPoints = new GameObject[7];
        m_Effects = new GameObject[5];
        BAG_COLUMNS = 5;
        BAG_CAPACITY = 500;
        m_BagList = new List<List<SMDBenYuanItemUnit>>();
        m_EquipList = new List<SMDBenYuanItemUnit>();
        m_SelectType = ESelectType.Invalid;
        // All three filters start at -1, which sends GetBagListBySelect down its show-everything
        // branch.
        m_SelectIndex = new List<int>() { -1, -1, -1 };
        m_CurSelectComponent = -1;
        
        // The three effect name tables are parallel: entry k in each belongs to the component
        // whose value is k + 1, as EquipEffect indexes them with Component - 1.
        m_EffectName1 = new string[]
        {
            "BG_UI_benyuan_05_chuxian", "BG_UI_benyuan_06_chuxian", "BG_UI_benyuan_07_chuxian",
            "BG_UI_benyuan_08_chuxian", "BG_UI_benyuan_09_chuxian"
        };
        m_EffectName2 = new string[]
        {
            "BG_UI_benyuan_05_chuxian_xian1", "BG_UI_benyuan_06_chuxian_xian1", "BG_UI_benyuan_07_chuxian_xian1",
            "BG_UI_benyuan_08_chuxian_xian1", "BG_UI_benyuan_09_chuxian_xian1"
        };
        m_EffectName3 = new string[]
        {
            "BG_UI_benyuan_05_chuxian_xian2", "BG_UI_benyuan_06_chuxian_xian2", "BG_UI_benyuan_07_chuxian_xian2",
            "BG_UI_benyuan_08_chuxian_xian2", "BG_UI_benyuan_09_chuxian_xian2"
        };
    }
    
    /// <summary>
    /// Binds controls purely by list position, so the prefab order must match: game objects 0 to 8
    /// are fixed controls, then 7 slots, 7 red points and 5 effects; buttons are grouped by ranges
    /// starting at 3.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attributeList = transform.GetComponent<AttributeList>();
        List<GameObject> controlList = attributeList.m_lstGameObj;
        List<UIButton> buttonList = attributeList.m_lstUIButton;

        //滚动框
        m_ScrollView = controlList[0].GetComponent<UIScrollView>();
        //背包WrapContent
        m_WrapContent = controlList[1].GetComponent<UICustomWrapContent>();
        //特效父物体
        m_EffectParents = controlList[2];
        //阶面板
        m_StepPanel = controlList[3];
        //类型面板
        m_TypePanel = controlList[4];
        //部件面板
        m_PartPanel = controlList[5];
        //阶
        m_StepButton = controlList[6];
        //类型
        m_TypeButton = controlList[7];
        //部件
        m_PartButton = controlList[8];
        //装备
        for (int i = 0; i < m_Equip.Length; i++)
        {
            // Slots take game objects 9 to 15; CheckAndAddComp is used so a BenYuanItemCtrl is
            // present on each.
            m_Equip[i] = CheckAndAddComp<BenYuanItemCtrl>(controlList[9 + i]);
        }

        //红点
        for (int i = 0; i < m_RedPoints.Length; i++)
        {
            // Red points take game objects 16 to 22, so red point i sits beside slot i.
            m_RedPoints[i] = controlList[9 + m_Equip.Length + i];
        }
        
        //特效
        for (int i = 0; i < m_Effects.Length; i++)
        {
            // Effects take game objects 23 to 27; with only five, effect i pairs with slot i for
            // the first five slots.
            m_Effects[i] = controlList[9 + m_Equip.Length + m_RedPoints.Length + i];
        }

        // The three dropdown headers share one handler, which tells them apart by comparing the
        // clicked object.
        UIEventListener.Get(m_StepButton).onClick = OnSelectBtnClick;
        UIEventListener.Get(m_TypeButton).onClick = OnSelectBtnClick;
        UIEventListener.Get(m_PartButton).onClick = OnSelectBtnClick;
        //阶
        int count = 3 + 21;
        // Step buttons are buttonList 3 through 23, 21 in all; each one's label text is parsed as
        // the step number.
        for (int buttonIndex = 3; buttonIndex < count; buttonIndex++)
        {
            UIEventListener.Get(buttonList[buttonIndex].gameObject).onClick = OnStepBtnClick;
        }

        //类型
        UIEventListener.Get(buttonList[24].gameObject).onClick = OnTypeBtnClick;
        // Type buttons are buttonList 24, 25 and 26, sharing OnTypeBtnClick.
        UIEventListener.Get(buttonList[25].gameObject).onClick = OnTypeBtnClick;
        UIEventListener.Get(buttonList[26].gameObject).onClick = OnTypeBtnClick;

        //部件
        int count2 = 27 + 8;
        // Part buttons are buttonList 27 through 34, eight in all, each label giving a component
        // value.
        for (int buttonIndex = 27; buttonIndex < count2; buttonIndex++)
        {
            UIEventListener.Get(buttonList[buttonIndex].gameObject).onClick = OnPartBtnClick;
        }
        
        //7个部件位置
        int count3 = 35 + 7;
        // Slot buttons are buttonList 35 through 41; OnEquipPartBtnClick parses each object's name
        // as a component value.
        for (int buttonIndex = 35; buttonIndex < count3; buttonIndex++)
        {
            UIEventListener.Get(buttonList[buttonIndex].gameObject).onClick = OnEquipPartBtnClick;
        }

        //选择面板遮罩
        buttonList[42].onClick.Add(new EventDelegate(OnStepMaskClick));
        // Masks at 42 to 44 close their own panel; 45 to 48 are help, close, get and sell.
        buttonList[43].onClick.Add(new EventDelegate(OnTypeMaskClick));
        buttonList[44].onClick.Add(new EventDelegate(OnPartMaskClick));
        //帮助
        buttonList[45].onClick.Add(new EventDelegate(OnHelpBtnClick));
        //关闭按钮
        buttonList[46].onClick.Add(new EventDelegate(OnCloseBtnClick));
        //获取本源
        buttonList[47].onClick.Add(new EventDelegate(OnGetBenYuanBtnClick));
        //分解按钮
        buttonList[48].onClick.Add(new EventDelegate(OnSellBtnClick));
    }

    private string[] m_EffectName1;
    private string[] m_EffectName2;
    private string[] m_EffectName3;

    // Use this for initialization
    void Start()
    {
        // Runs after RefreshEquip, so each effect's state follows whether its slot is showing.
        InitEffect();
    }

    public override void OnEnable()
    {
        // Registration pairs one-for-one with OnDisable; the long argument of the two effect
        // events is the item guid.
        CEventManager.Instance.RegisterEvent(EEventType.Event_BenYuanRefreshEquipAndBag, RefreshEquipAndBag);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_BenYuanEquipEffect, EquipEffect);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_BenYuanUnEquipEffect, UnEquipEffect);
    }

    public override void OnDisable()
    {
        // Removes the same three handlers registered in OnEnable.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BenYuanRefreshEquipAndBag, RefreshEquipAndBag);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_BenYuanEquipEffect, EquipEffect);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_BenYuanUnEquipEffect, UnEquipEffect);
    }

    public override void OnDestroy()
    {
        // Unregistering on destroy keeps the event manager from calling into a destroyed window.
        OnDisable();
    }

    /// <summary>
    /// 刷新装备和背包
    /// </summary>
    public void RefreshEquipAndBag()
    {
        // Red points come last because RefreshRedPoints reads each slot's activeSelf, which
        // RefreshEquip sets.
        RefreshBagBySelectType();
        RefreshEquip();
        RefreshRedPoints();
    }

    /// <summary>
    /// 根据选择类型刷新背包
    /// </summary>
    private void RefreshBagBySelectType()
    {
        // Scroll is reset before the rows are replaced so the grid shows from the first row.
        m_WrapContentHelper.ResetScroll();

        m_BagList.Clear();
        GetBagListBySelect();
        // The row count is fixed at 500 / 5 = 100 whatever the item count; rows past
        // m_BagList.Count are drawn as empty cells by OnRenderWrapContent.
        m_WrapContentHelper.Refresh((int)BAG_CAPACITY / BAG_COLUMNS);
    }
    
    private void RefreshBagBySelectType1()
    {
        // Same steps as RefreshBagBySelectType, but the rows come from GetBagListBySelect1 and its
        // slot-first sort.
        m_WrapContentHelper.ResetScroll();

        m_BagList.Clear();
        GetBagListBySelect1();
        m_WrapContentHelper.Refresh((int)BAG_CAPACITY / BAG_COLUMNS);
    }

    /// <summary>
    /// 刷新装备
    /// </summary>
    private void RefreshEquip()
    {
        // Copies the equipped units into m_EquipList before the slots are rebuilt.
        GetEquitList();

        // Every slot is hidden first, so any slot with no equipped unit of its component stays
        // hidden.
        for (int i = 0; i < m_Equip.Length; i++)
        {
            m_Equip[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDBenYuanItemUnit unit = m_EquipList[i];
            // Null entries in the equip list are passed over.
            if (unit == null)
            {
                continue;
            }

            // A unit with no base data, or whose component falls outside Breakdown up to Max, ends
            // this pass at that point.
            FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (baseData == null)
            {
                return;
            }

            if (baseData.Component < (int)EBenYuanComponent.BYComponent_Breakdown ||
                baseData.Component >= (int)EBenYuanComponent.BYComponent_Max)
            {
                return;
            }

            BenYuanItemCtrl equip = null;
            // Maps each component to a fixed slot, Breakdown to 0 through Control to 6; this is
            // the same slot order RefreshRedPoints assumes with component i + 1 for slot i.
            switch (baseData.Component)
            {
                case (int)EBenYuanComponent.BYComponent_Breakdown:
                    equip = m_Equip[0];
                    break;
                case (int)EBenYuanComponent.BYComponent_Fire:
                    equip = m_Equip[1];
                    break;
                case (int)EBenYuanComponent.BYComponent_Freeze:
                    equip = m_Equip[2];
                    break;
                case (int)EBenYuanComponent.BYComponent_Lighening:
                    equip = m_Equip[3];
                    break;
                case (int)EBenYuanComponent.BYComponent_Wind:
                    equip = m_Equip[4];
                    break;
                case (int)EBenYuanComponent.BYComponent_Thunder:
                    equip = m_Equip[5];
                    break;
                case (int)EBenYuanComponent.BYComponent_Control:
                    equip = m_Equip[6];
                    break;
            }

            if (equip != null)
            {
                // The slot object is renamed to the item id when shown.
                equip.gameObject.name = unit.Id.ToString();
                equip.gameObject.SetActive(true);
                equip.IsShowBtn(true);
                equip.ChangeItem(unit);
            }
        }
    }

    /// <summary>
    /// 刷新红点
    /// </summary>
    private void RefreshRedPoints()
    {
        // All red points are cleared before the slots are checked.
        for (int i = 0; i < m_RedPoints.Length; i++)
        {
            m_RedPoints[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_Equip.Length; i++)
        {
            // An empty slot gets a red point when the bag holds any item of component i + 1, e.g.
            // slot 2 checks component 3.
            if (!m_Equip[i].gameObject.activeSelf)
            {
                if (BenYuanData.FindItemByComponetInBag((EBenYuanComponent)(i + 1)))
                {
                    m_RedPoints[i].SetActive(true);
                }
            }
            else
            {
                // A filled slot's red point follows BenYuanData.IsItemMaxLevel for the unit it
                // shows.
                SMDBenYuanItemUnit unit = m_Equip[i].Item;
                if (BenYuanData.IsItemMaxLevel(unit))
                {
                    m_RedPoints[i].SetActive(true);
                }
                else
                {
                    m_RedPoints[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 初始化特效
    /// </summary>
    private void InitEffect()
    {
        // Only the first five slots have effects; each effect is on exactly when its slot is
        // showing.
        for (int i = 0; i < m_Effects.Length; i++)
        {
            if (m_Equip[i].gameObject.activeSelf)
            {
                m_Effects[i].SetActive(true);
            }
            else
            {
                m_Effects[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 装备特效
    /// </summary>
    private void EquipEffect(long lGuid)
    {
        // The guid is looked up among equipped items, since the event fires once the item is
        // equipped.
        SMDBenYuanItemUnit unit = BenYuanData.GetBenYuanItemInEquipByGuid(lGuid);
        if (unit == null)
        {
            return;
        }

        FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
        if (baseData == null)
        {
            return;
        }

        // Only components from Breakdown to Wind have effects, matching the five entries of each
        // name table and of m_Effects.
        if (baseData.Component >= (int)EBenYuanComponent.BYComponent_Breakdown &&
            baseData.Component <= (int)EBenYuanComponent.BYComponent_Wind)
        {
            // Each of the three effects is loaded from the UIEffect folder and parented to
            // m_EffectParents, using the same string for path and name.
            string name1 = "UIEffect/" + m_EffectName1[baseData.Component - 1];
            EffectManager.Instance.CreateEffect(name1, m_EffectParents, 0, name1, 500);

            string name2 = "UIEffect/" + m_EffectName2[baseData.Component - 1];
            EffectManager.Instance.CreateEffect(name2, m_EffectParents, 0, name2, 500);

            string name3 = "UIEffect/" + m_EffectName3[baseData.Component - 1];
            EffectManager.Instance.CreateEffect(name3, m_EffectParents, 0, name3, 500);

            // The slot effect itself is turned on through a coroutine so it appears after the
            // three entry effects start.
            AddAndProcessCoroutine(EffectAppear(m_Effects[baseData.Component - 1]));
        }
    }

    /// <summary>
    /// 装备出现特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator EffectAppear(GameObject effect)
    {
        // Waits half a second of scaled time before showing the slot effect.
        yield return new WaitForSeconds(0.5f);
        effect.SetActive(true);
    }

    /// <summary>
    /// 卸载特效
    /// </summary>
    private void UnEquipEffect(long lGuid)
    {
        // On unequip the item is already back in the bag, so the guid is searched there.
        SMDBenYuanItemUnit unit = BenYuanData.GetBenYuanItemInBagByGuid(lGuid);
        if (unit == null)
        {
            return;
        }

        FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
        if (baseData == null)
        {
            return;
        }

        if (baseData.Component >= (int)EBenYuanComponent.BYComponent_Breakdown &&
            baseData.Component <= (int)EBenYuanComponent.BYComponent_Wind)
        {
            // Hides the slot effect for that component; the same Component - 1 index as
            // EquipEffect is used.
            m_Effects[baseData.Component - 1].SetActive(false);
        }
    }

    /// <summary>
    /// 根据选择类型获取背包
    /// </summary>
    private void GetBagListBySelect()
    {
        // Works on a new list, so sorting leaves the order of BenYuanData.BagList as it is.
        List<SMDBenYuanItemUnit> bagList = new List<SMDBenYuanItemUnit>();
        bagList.AddRange(BenYuanData.BagList);
        bagList.Sort(BenYuanData.CompareTo);

        List<SMDBenYuanItemUnit> selectList = new List<SMDBenYuanItemUnit>();
        for (int i = 0; i < bagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = bagList[i];
            FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (baseData == null)
            {
                continue;
            }

            // The eight branches cover every on/off mix of the three filters; in all but the
            // first, items whose component is None are dropped.
            if (m_SelectIndex[0] == -1 && m_SelectIndex[1] == -1 && m_SelectIndex[2] == -1)
            {
                selectList.Add(bagList[i]);
            }
            else if (m_SelectIndex[1] == -1 && m_SelectIndex[2] == -1)
            {
                // Step filter alone keeps steps 1 up to the cap; with m_SelectIndex {3,-1,-1} an
                // item of step 2 stays and one of step 4 or 0 does not.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && baseData.Step > 0 &&
                    baseData.Step <= m_SelectIndex[0])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[0] == -1 && m_SelectIndex[2] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    // Type code 1 keeps only quality 2 and code 2 keeps quality above 2; any other
                    // code keeps nothing.
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else if (m_SelectIndex[0] == -1 && m_SelectIndex[1] == -1)
            {
                // Part filter alone keeps items whose component equals the chosen value.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && m_SelectIndex[2] > 0 &&
                    baseData.Component == m_SelectIndex[2])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[2] == -1)
            {
                // Reached when step and type are both set and part is off.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else if (m_SelectIndex[1] == -1)
            {
                // Reached when step and part are both set and type is off.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && m_SelectIndex[2] > 0 &&
                    baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Component == m_SelectIndex[2])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[0] == -1)
            {
                // Reached when type and part are both set and step is off.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2] && baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2] && baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else
            {
                // All three filters set; an item must pass the step cap, the type's quality rule
                // and the component match together.
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality == 2 &&
                            m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2])
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality > 2 &&
                            m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2])
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
        }

        // Packs the filtered list into rows of BAG_COLUMNS; 12 items give count 2 and remainder 2,
        // so rows of 5, 5 and 2.
        int count = selectList.Count / BAG_COLUMNS;
        int remainder = selectList.Count % BAG_COLUMNS;

        for (int i = 0; i < count; i++)
        {
            List<SMDBenYuanItemUnit> itemList = new List<SMDBenYuanItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                itemList.Add(selectList[i * BAG_COLUMNS + j]);
            }

            m_BagList.Add(itemList);
        }

        // Only a partial last row is added, so an exact multiple of five yields no short row and
        // an empty list yields no rows.
        if (remainder > 0)
        {
            List<SMDBenYuanItemUnit> itemList = new List<SMDBenYuanItemUnit>();
            for (int i = 0; i < remainder; i++)
            {
                itemList.Add(selectList[count * BAG_COLUMNS + i]);
            }

            m_BagList.Add(itemList);
        }
    }
    
    /// <summary>
    /// Filters and packs exactly as GetBagListBySelect; the only difference is the sort that
    /// follows.
    /// </summary>
    private void GetBagListBySelect1()
    {
        List<SMDBenYuanItemUnit> bagList = new List<SMDBenYuanItemUnit>();
        bagList.AddRange(BenYuanData.BagList);
        // Uses this class's CompareTo, which reads m_CurSelectComponent, so the clicked slot's
        // component is listed first.
        bagList.Sort(CompareTo);

        List<SMDBenYuanItemUnit> selectList = new List<SMDBenYuanItemUnit>();
        for (int i = 0; i < bagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = bagList[i];
            FB_BenYuanItemBase baseData = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (baseData == null)
            {
                continue;
            }

            if (m_SelectIndex[0] == -1 && m_SelectIndex[1] == -1 && m_SelectIndex[2] == -1)
            {
                selectList.Add(bagList[i]);
            }
            else if (m_SelectIndex[1] == -1 && m_SelectIndex[2] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && baseData.Step > 0 &&
                    baseData.Step <= m_SelectIndex[0])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[0] == -1 && m_SelectIndex[2] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else if (m_SelectIndex[0] == -1 && m_SelectIndex[1] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && m_SelectIndex[2] > 0 &&
                    baseData.Component == m_SelectIndex[2])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[2] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else if (m_SelectIndex[1] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None && m_SelectIndex[2] > 0 &&
                    baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Component == m_SelectIndex[2])
                {
                    selectList.Add(bagList[i]);
                }
            }
            else if (m_SelectIndex[0] == -1)
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2] && baseData.Quality == 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2] && baseData.Quality > 2)
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
            else
            {
                if (baseData.Component != (int)EBenYuanComponent.BYComponent_None)
                {
                    if (m_SelectIndex[1] == 1)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality == 2 &&
                            m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2])
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                    else if (m_SelectIndex[1] == 2)
                    {
                        if (baseData.Step > 0 && baseData.Step <= m_SelectIndex[0] && baseData.Quality > 2 &&
                            m_SelectIndex[2] > 0 && baseData.Component == m_SelectIndex[2])
                        {
                            selectList.Add(bagList[i]);
                        }
                    }
                }
            }
        }

        // Same row packing as in GetBagListBySelect.
        int count = selectList.Count / BAG_COLUMNS;
        int remainder = selectList.Count % BAG_COLUMNS;

        for (int i = 0; i < count; i++)
        {
            List<SMDBenYuanItemUnit> itemList = new List<SMDBenYuanItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                itemList.Add(selectList[i * BAG_COLUMNS + j]);
            }

            m_BagList.Add(itemList);
        }

        if (remainder > 0)
        {
            List<SMDBenYuanItemUnit> itemList = new List<SMDBenYuanItemUnit>();
            for (int i = 0; i < remainder; i++)
            {
                itemList.Add(selectList[count * BAG_COLUMNS + i]);
            }

            m_BagList.Add(itemList);
        }
    }

    /// <summary>
    /// 获取装备
    /// </summary>
    private void GetEquitList()
    {
        // Cleared before refilling so the list mirrors the current equipped items without
        // leftovers.
        m_EquipList.Clear();
        m_EquipList.AddRange(BenYuanData.EquipList);
    }

    /// <summary>
    /// AutoFill当前的WrapContent
    /// </summary>
    /// <param name="vObj">rootObj</param>
    /// <param name="nIndex">combineIndex</param>
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        // nIndex is the row index; the row object needs at least BAG_COLUMNS children.
        if (vObj == null)
        {
            return;
        }

        Transform WrapContentAsGrid = vObj.transform;
        // Rows within m_BagList get items; all later rows, up to the fixed 100, get empty cells.
        if (nIndex < m_BagList.Count)
        {
            vObj.SetActive(true);
            List<SMDBenYuanItemUnit> rowItems = m_BagList[nIndex];
            if (rowItems == null)
            {
                return;
            }

            // Every cell stays active; cells past a short row's item count are blanked through
            // ChangeItem(null).
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject child = WrapContentAsGrid.GetChild(i).gameObject;
                child.SetActive(true);
                if (i < rowItems.Count)
                {
                    SMDBenYuanItemUnit unit = rowItems[i];
                    if (unit != null)
                    {
                        child.gameObject.name = unit.Id.ToString();
                        BenYuanItemCtrl ctrl = CheckAndAddComp<BenYuanItemCtrl>(child);
                        ctrl.ChangeItem(unit);
                        ctrl.IsShowBtn(true);
                        // The combat marker follows BenYuanData.CanShowCombatArrow for this unit.
                        ctrl.m_Combat.SetActive(BenYuanData.CanShowCombatArrow(unit));
                    }
                }
                else
                {
                    BenYuanItemCtrl ctrl = CheckAndAddComp<BenYuanItemCtrl>(child);
                    ctrl.ChangeItem(null);
                    ctrl.m_Combat.SetActive(false);
                }
            }
        }
        else
        {
            // Rows beyond the data still show five cells, each cleared and with its combat marker
            // off.
            vObj.SetActive(true);
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject child = WrapContentAsGrid.GetChild(i).gameObject;
                child.SetActive(true);
                BenYuanItemCtrl ctrl = CheckAndAddComp<BenYuanItemCtrl>(child);
                ctrl.ChangeItem(null);
                ctrl.m_Combat.SetActive(false);
            }
        }
    }

    //选择类型
    private void CloseAllSelectPanel()
    {
        // Hides every dropdown panel and turns each header arrow back to 0 degrees.
        m_StepPanel.SetActive(false);
        m_StepButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
        m_TypePanel.SetActive(false);
        m_TypeButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
        m_PartPanel.SetActive(false);
        m_PartButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// Opens only the clicked header's panel and turns its arrow 180 degrees; other open panels are
    /// left as they are.
    /// </summary>
    public void OnSelectBtnClick(GameObject go)
    {
        if (go == m_StepButton)
        {
            m_StepPanel.SetActive(true);
            m_StepButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
        else if (go == m_TypeButton)
        {
            m_TypePanel.SetActive(true);
            m_TypeButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
        else if (go == m_PartButton)
        {
            m_PartPanel.SetActive(true);
            m_PartButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
    }

    public void OnStepBtnClick(GameObject go)
    {
        // A click on the button already picked skips parsing and refresh and only closes the
        // panels.
        if (m_LastStepBtn != go)
        {
            int result = -1;
            // The step number comes from the button's own label; if it is not an integer, no
            // filter changes but the button is still recorded as last picked.
            if (int.TryParse(go.GetComponent<UILabel>().text, out result))
            {
                m_SelectType = ESelectType.Step;
                m_SelectIndex[0] = result;
                RefreshBagBySelectType();
                // The header label is rewritten with the text BenYuanData.GetJieLvl3 returns for
                // the chosen step.
                m_StepButton.transform.Find("Label").GetComponent<UILabel>().text = BenYuanData.GetJieLvl3(result);
            }

            // Recorded after the check, so the next click on this same button is ignored.
            m_LastStepBtn = go;
        }

        CloseAllSelectPanel();
    }

    public void OnTypeBtnClick(GameObject go)
    {
        if (m_LastTypeBtn != go)
        {
            int result = -1;
            if (int.TryParse(go.GetComponent<UILabel>().text, out result))
            {
                m_SelectType = ESelectType.Type;
                m_SelectIndex[1] = result;
                RefreshBagBySelectType();
                // The header shows the name from BenYuanData.GetTypeName for the chosen code.
                m_TypeButton.transform.Find("Label").GetComponent<UILabel>().text = BenYuanData.GetTypeName(result);
            }

            m_LastTypeBtn = go;
        }

        CloseAllSelectPanel();
    }

    public void OnPartBtnClick(GameObject go)
    {
        if (m_LastPartBtn != go)
        {
            int result = -1;
            if (int.TryParse(go.GetComponent<UILabel>().text, out result))
            {
                m_SelectType = ESelectType.Part;
                m_SelectIndex[2] = result;
                RefreshBagBySelectType();
                // The header shows the name from BenYuanData.GetComponentName1 for the chosen
                // component.
                m_PartButton.transform.Find("Label").GetComponent<UILabel>()
                    .text = BenYuanData.GetComponentName1(result);
            }

            m_LastPartBtn = go;
        }

        CloseAllSelectPanel();
    }
    
    /// <summary>
    /// Every click refreshes, even for the same slot twice, and the three dropdown filters are kept
    /// as they are.
    /// </summary>
    public void OnEquipPartBtnClick(GameObject go)
    {
        int result = -1;
        // The component value is read from the object's name; a name that is not an integer
        // changes nothing.
        if (int.TryParse(go.name, out result))
        {
            m_CurSelectComponent = result;
            RefreshBagBySelectType1();
        }
    }

    public void OnStepMaskClick()
    {
        // Closing a panel by its mask sets the select kind to None but leaves m_SelectIndex and
        // the bag unchanged.
        m_SelectType = ESelectType.None;
        m_StepPanel.SetActive(false);
        m_StepButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void OnTypeMaskClick()
    {
        m_SelectType = ESelectType.None;
        m_TypePanel.SetActive(false);
        m_TypeButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void OnPartMaskClick()
    {
        m_SelectType = ESelectType.None;
        m_PartPanel.SetActive(false);
        m_PartButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void OnHelpBtnClick()
    {
        // The body text from the client dictionary has literal backslash-n sequences turned into
        // real line breaks.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(25107).Replace("\\n", "\n"),
            StrDictionary.GetClientDictionaryString(25106));
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void OnCloseBtnClick()
    {
        // All five slot effects are hidden before the window is closed.
        for (int i = 0; i < m_Effects.Length; i++)
        {
            m_Effects[i].SetActive(false);
        }
        UIManager.CloseUI(370);
    }

    /// <summary>
    /// 获得本源
    /// </summary>
    public void OnGetBenYuanBtnClick()
    {
        UIManager.ShowUI(374);
    }

    /// <summary>
    /// 分解本源物品
    /// </summary>
    public void OnSellBtnClick()
    {
        // If nothing is eligible for breakdown a tip is shown and the breakdown window does not
        // open.
        var sellList = BenYuanData.GetSellItemList();
        if (sellList.Count <= 0)
        {
            MessageTipManager.ShowTips(11658);
            return;
        }
        
        UIManager.ShowUI(448);
    }

    /// <summary>
    /// 根据品阶进行排序
    /// </summary>
    public int CompareTo(SMDBenYuanItemUnit unit1, SMDBenYuanItemUnit unit2)
    {
        // A unit without base data sorts after the other one; when both lack it, unit1 is the one
        // checked first and returns 1.
        FB_BenYuanItemBase item1 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit1.Id);
        if (item1 == null)
        {
            return 1;
        }

        FB_BenYuanItemBase item2 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit2.Id);
        if (item2 == null)
        {
            return -1;
        }
        
        // Ordering across components: any real component comes before None; among real ones the
        // chosen slot's component comes first.
        if (item1.Component != item2.Component)
        {
            if(item1.Component != (int)EBenYuanComponent.BYComponent_None &&
               item2.Component != (int)EBenYuanComponent.BYComponent_None)
            {
                //1.首先按照所选的部件排序
                if (m_CurSelectComponent > 0)
                {
                    // With slot component 3 chosen, an item of component 3 sorts ahead of one of
                    // component 2.
                    if (item1.Component == m_CurSelectComponent)
                    {
                        return -1;
                    }
                    else if (item2.Component == m_CurSelectComponent)
                    {
                        return 1;
                    }
                    //2.按部件排序
                    else
                    {
                        // Neither item matches the chosen component, so they go in ascending
                        // component order, e.g. 2 before 5.
                        if (item1.Component >= item2.Component)
                        {
                            return 1;
                        }

                        return -1;
                    }
                }
            }
            //有一个不是部件
            else
            {
                // Exactly one item is None here, and it sorts last.
                if (item1.Component == (int)EBenYuanComponent.BYComponent_None)
                {
                    return 1;
                }

                return -1;
            }
        }
        else
        {
            // Two None items are ordered by quality only, highest first; ties return 0.
            if (item1.Component == (int)EBenYuanComponent.BYComponent_None &&
                item2.Component == (int)EBenYuanComponent.BYComponent_None)
            {
                //1.首先按照品质排序,大的在前面
                if (item1.Quality == item2.Quality)
                {
                    return 0;
                }

                if (item1.Quality < item2.Quality)
                {
                    return 1;
                }

                return -1;
            }

            //2.相同部件的情况,按照品质排序 大的在前
            if (item1.Quality != item2.Quality)
            {
                // Same component: higher quality first.
                if (item1.Quality <= item2.Quality)
                {
                    return 1;
                }

                return -1;
            }

            //3.品质相同的情况下，按照阶数排序 大的排前面
            if (item1.Step != item2.Step)
            {
                // Same component and quality: higher step first.
                if (item1.Step <= item2.Step)
                {
                    return 1;
                }

                return -1;
            }

            //4.阶数相同的情况下，按照星数排序 大的排前面
            if (unit1.StarCount != unit2.StarCount)
            {
                // Same component, quality and step: more stars first; a full tie returns 0.
                if (unit1.StarCount <= unit2.StarCount)
                {
                    return 1;
                }

                return -1;
            }

            return 0;
        }
        
        // Reached when the components differ, neither is None, and no slot component is chosen, so
        // such a pair compares equal.
        return 0;
    }
}
