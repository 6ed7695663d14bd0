/*
 * Runs the panel where one item (m_Unit) is levelled up by consuming other bag items as
 * experience. An Event_BenYuanQiangHuaInit event hands in the target through InitShow. ShowContent
 * draws the target's level, experience and attributes. RefreshBagBySelectType filters the rest of
 * the bag into four-column rows for a wrap-content scroll list. Clicks and select-all fill
 * m_SelectItemList and m_SelectFrameDic, and after each change ShowExp recomputes the gained
 * experience, predicted level, double cost and overflow. Confirming runs up to two prompts and
 * then sends a CG_BenYuanItemLevelUp message; the level-up and bag-update events coming back reset
 * the preview and rebuild the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

/// <summary>
/// Every panel field is built at runtime in Awake. Awake calls OnEnable itself after Init to
/// register the event handlers, and OnDestroy unregisters them through OnDisable.
/// </summary>
public class BenYuanQiangHuaPanel : ComponentBase
{
    #region Inspector Variables
    /// <summary>
    /// None of these private fields is serialized by Unity. All are taken from the AttributeList
    /// component in InitInspector, so the Header attribute only groups the source text.
    /// </summary>
    [Header("Left Part")]
    private UISprite    m_QualityBg;
    private UILabel     m_TargetName;
    private UILabel     m_TargetScore;
    private UILabel     m_CurrLv;
    private UILabel     m_NextLv;
    private UILabel     m_TipLabel;
    private UILabel     m_Exp;                      //当前经验
    private UILabel     m_CountLabel;               //今日转化次数
    private UILabel     m_DoubleCostCountLabel;
    private UILabel     m_DoubleTipLabel;
    private UILabel     m_CountTipLabel;
    /// <summary>
    /// Slot i of both attribute arrays matches attribute index i of the level-up table row. Only
    /// slots with a non-negative attribute id are switched on.
    /// </summary>
    private UILabel[]   m_CurrAttrs = new UILabel[3];      //当前属性
    private UILabel[]   m_NextAttrs = new UILabel[3];      //下级属性

    private BenYuanItemCtrl     m_TargetItem;           //上半部分物品
    private UIScrollView        m_ScrollView;
    private UICustomWrapContent m_WrapContent;
    private UISlider            m_ExpSlider;            //经验条
    private UISlider            m_ExpSliderAdded;       //选中的经验条
    private GameObject          m_LvArrow;              //等级箭头
    private GameObject          m_TypePanel;            //选择类型
    private GameObject          m_PartPanel;            //选择部位
    private GameObject          m_SelectAllCheck;       //全选勾选框
    private GameObject          m_TypeButton;           //类型选择框
    private GameObject          m_PartButton;           //部位选择框
    private GameObject          m_DoubleCostCheck;      //双倍消耗选中按钮
    private GameObject          m_NormalCost;           //普通消耗
    private GameObject          m_DoubleCost;           //双倍消耗
    private GameObject          m_LevelUpBtn;           //升级按钮
    private GameObject          m_StepUpBtn;            //跳转强化准备按钮
    /// <summary>
    /// These line up with the attribute slots. OnLevelUpSuccess plays the text effect at
    /// m_EffectPoints[i] only when m_CurrAttrs[i] is visible.
    /// </summary>
    private GameObject[]        m_ArrowSprites = new GameObject[3];     //箭头
    private GameObject[]        m_EffectPoints = new GameObject[3];     //文本特效播放位置
    private GameObject          m_EffectParent;         //左下角特效位置
    #endregion

    #region Private Variables
    /// <summary>
    /// Set in InitVariables to 4 and 500. The wrap list is always refreshed with 500 / 4 = 125
    /// rows, and rows past the filtered data render as empty cells.
    /// </summary>
    private int     BAG_COLUMNS;
    private int     BAG_CAPACITY;
    /// <summary>
    /// Set by ShowExp when the selected experience reaches the item's max level. While it is true,
    /// CheckMaxClick rejects clicks on unselected items.
    /// </summary>
    private bool    m_isNextMax;
    /// <summary>
    /// When true, GetItemExp doubles the experience of items whose DoubleCost is above zero, and
    /// ConfirmLevelUp checks diamonds against m_DoubleCostCount.
    /// </summary>
    private bool    m_isDouble;
    private bool    m_IsSelectAll;
    /// <summary>
    /// Mirrors whether m_SelectItemList is non-empty. ResetLevelUpBtn sets it, and
    /// OnQiangHuaBtnClick reads it.
    /// </summary>
    private bool    m_CanLevelUpBtnClick;
    /// <summary>
    /// Written only by ShowExp, when the prediction reaches a level whose table Exp is negative. A
    /// positive value makes CheckExpExpand ask for confirmation before sending.
    /// </summary>
    private int     m_ExpExpand;                                        //升级溢出的经验
    /// <summary>
    /// Taken from mission data in ShowContent and forced to 0 when the daily refresh check reports
    /// a new period. The allowed selection count is S_ConvertMAX minus this value.
    /// </summary>
    private int     m_LevelUpCount;                                     //今天已转化次数
    /// <summary>
    /// Sum of GetDoubleCost over the current selection, recomputed by ShowExp. ConfirmLevelUp
    /// compares it with diamonds only when m_isDouble is set.
    /// </summary>
    private long    m_DoubleCostCount;                                  //双倍消耗
    private SMDBenYuanItemUnit          m_Unit;                         //强化选中的物品
    private UIWrapContentHelper         m_WrapContentHelper;
    /// <summary>
    /// -1 in either slot means that filter is off. Slot 0 holds the type value parsed from a type
    /// button (1, 2 or 3), and slot 1 holds the component value parsed from a part button.
    /// </summary>
    private List<int>                   m_SelectIndex;                      //[0]类型筛选[]部位筛选
    /// <summary>
    /// Rows of up to BAG_COLUMNS items, indexed by wrap-content row. Only RefreshBagBySelectType
    /// clears it, so GetBagListBySelect only appends.
    /// </summary>
    private List<List<SMDBenYuanItemUnit>> m_BagList;                       //背包物品
    /// <summary>
    /// The same filtered items as m_BagList, flat and in sorted order. SelectAll takes items from
    /// the front of this list.
    /// </summary>
    private List<SMDBenYuanItemUnit>    m_SelectAllBag;                     //全选背包物品
    private List<SMDBenYuanItemUnit>    m_SelectItemList;                   //所选物品
    /// <summary>
    /// Entries are kept with false after a deselect, so a re-rendered cell is told to show no frame
    /// instead of keeping an old state.
    /// </summary>
    private Dictionary<long, bool>      m_SelectFrameDic;                   //所选物品guid-是否显示选中边框
    private ESelectType                 m_SelectType;                       //筛选类型
    private GameObject                  m_LastTypeBtn;                      //上一个类型筛选按钮
    private GameObject                  m_LastPartBtn;                      //上一个部位筛选按钮

    /// <summary>
    /// Reads the player data pool on every access. Because the property hides the type of the same
    /// name, static helpers in this file are reached through global::BenYuanData.
    /// </summary>
    private BenYuanData     BenYuanData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BenYuanData;
        }
    }
    #endregion

    #region Button Call Backs
    private enum ESelectType
    {
        Invalid,
        Type,
        Part,
        None        //类型和部位一起筛选
    }
    #endregion

    #region Other Functions
    /// <summary>
    /// Binds fields by position in the prefab's AttributeList, so reordering those lists rebinds
    /// every field. Labels 0 to 9 are single fields, 10 to 12 are current attributes and 13 to 15
    /// are next attributes. Game objects 0 to 16 are single, 17 to 19 are arrows and 20 to 22 are
    /// effect points. The arrays must already hold three slots each, which InitVariables provides.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attributeList = transform.GetComponent<AttributeList>();
        List<GameObject> lstGameObj = attributeList.m_lstGameObj;
        List<UILabel> lstLabel = attributeList.m_lstLabel;
        List<UISprite> lstSprite = attributeList.m_lstSprite;
        List<UIButton> lstButton = attributeList.m_lstUIButton;
        m_QualityBg     = lstSprite[0];
        m_TargetName    = lstLabel[0];
        m_TargetScore   = lstLabel[1];
        m_CurrLv        = lstLabel[2];
        m_NextLv        = lstLabel[3];
        m_TipLabel      = lstLabel[4];
        m_Exp           = lstLabel[5];
        m_CountLabel    = lstLabel[6];
        m_DoubleCostCountLabel = lstLabel[7];
        m_DoubleTipLabel = lstLabel[8];
        m_CountTipLabel = lstLabel[9];
        for (int i = 0; i < m_CurrAttrs.Length; i++)
        {
            m_CurrAttrs[i] = lstLabel[10 + i];
        }
        for (int i = 0; i < m_NextAttrs.Length; i++)
        {
            m_NextAttrs[i] = lstLabel[10 + m_CurrAttrs.Length + i];
        }

        m_TargetItem        = CheckAndAddComp<BenYuanItemCtrl>(lstGameObj[0]);
        m_ScrollView        = lstGameObj[1].GetComponent<UIScrollView>();
        m_WrapContent       = lstGameObj[2].GetComponent<UICustomWrapContent>();
        m_ExpSlider         = lstGameObj[3].GetComponent<UISlider>();
        m_ExpSliderAdded    = lstGameObj[4].GetComponent<UISlider>();
        m_LvArrow           = lstGameObj[5];
        m_TypePanel         = lstGameObj[6];
        m_PartPanel         = lstGameObj[7];
        m_SelectAllCheck    = lstGameObj[8];
        m_TypeButton        = lstGameObj[9];
        m_PartButton        = lstGameObj[10];
        m_DoubleCostCheck   = lstGameObj[11];
        m_NormalCost        = lstGameObj[12];
        m_DoubleCost        = lstGameObj[13];
        m_LevelUpBtn        = lstGameObj[14];
        m_StepUpBtn         = lstGameObj[15];
        m_EffectParent      = lstGameObj[16];
        for (int i = 0; i < m_ArrowSprites.Length; i++)
        {
            m_ArrowSprites[i] = lstGameObj[17 + i];
        }
        for (int i = 0; i < m_EffectPoints.Length; i++)
        {
            m_EffectPoints[i] = lstGameObj[17 + m_ArrowSprites.Length + i];
        }

        // NGUI EventDelegate callbacks get no sender. The selector, type and part buttons use
        // UIEventListener instead, whose handlers receive the clicked GameObject.
        lstButton[0].onClick.Add(new EventDelegate(OnQiangHuaBtnClick));
        lstButton[1].onClick.Add(new EventDelegate(OnDoubleExpBtnClick));
        lstButton[2].onClick.Add(new EventDelegate(OnGoToStepUpBtnClick));
        lstButton[3].onClick.Add(new EventDelegate(OnAllBtnClick));
        // Both drop-down buttons share one handler, which compares the sender against m_TypeButton
        // and m_PartButton.
        UIEventListener.Get(m_TypeButton).onClick = OnSelectBtnClick;
        UIEventListener.Get(m_PartButton).onClick = OnSelectBtnClick;
        // Four type buttons at indices 6 to 9 and eight part buttons at 10 to 17 share handlers.
        // Each button's own UILabel text is parsed as its filter value.
        for (int i = 0; i < 4; i++)
        {
            UIEventListener.Get(lstButton[6 + i].gameObject).onClick = OnTypeBtnClick;
        }
        for (int i = 0; i < 8; i++)
        {
            UIEventListener.Get(lstButton[10 + i].gameObject).onClick = OnPartBtnClick;
        }
        lstButton[18].onClick.Add(new EventDelegate(OnTypeMaskClick));
        lstButton[19].onClick.Add(new EventDelegate(OnPartMaskClick));
        lstButton[20].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    /// <summary>
    /// Must run before InitInspector, because it replaces the four arrays with new empty ones. Run
    /// afterwards, it would drop the bound labels and objects.
    /// </summary>
    private void InitVariables()
    {
        m_CurrAttrs         = new UILabel[3];
        m_NextAttrs         = new UILabel[3];
        m_ArrowSprites      = new GameObject[3];
        m_EffectPoints      = new GameObject[3];
        BAG_COLUMNS         = 4;
        BAG_CAPACITY        = 500;
        m_SelectIndex       = new List<int>() { -1, -1 };
        m_BagList           = new List<List<SMDBenYuanItemUnit>>();
        m_SelectAllBag      = new List<SMDBenYuanItemUnit>();
        m_SelectItemList    = new List<SMDBenYuanItemUnit>();
        m_SelectFrameDic    = new Dictionary<long, bool>();
        m_SelectType        = ESelectType.Invalid;
    }
    #endregion

    #region Base Callbacks
    /// <summary>
    /// The order matters. The arrays must exist before binding, the helper needs the bound wrap
    /// content, and the render callback must be set before any Refresh. Init then sets the default
    /// visuals, and OnEnable registers the events.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);

        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        Init();
        OnEnable();
    }

    public override void OnEnable()
    {
        // InitShow is the panel's entry point. Nothing is drawn for a target until this event
        // fires with a unit.
        CEventManager.Instance.RegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanQiangHuaInit, InitShow);
        CEventManager.Instance.RegisterEvent<SMDBenYuanItemUnit, BenYuanItemCtrl, bool>(EEventType.Event_BenYuanItemClick, OnItemClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBenYuanBagList,OnRefreshBagList);
        CEventManager.Instance.RegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanItemLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanQiangHuaInit, InitShow);
        CEventManager.Instance.UnRegisterEvent<SMDBenYuanItemUnit, BenYuanItemCtrl, bool>(EEventType.Event_BenYuanItemClick, OnItemClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBenYuanBagList, OnRefreshBagList);
        CEventManager.Instance.UnRegisterEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanItemLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    #endregion

    #region Parts
    /// <summary>
    /// Sets the default visual state: no next-level preview, normal cost shown, both filter panels
    /// closed, double-cost check off, and the level-up button shown greyed through its Inactive
    /// child.
    /// </summary>
    private void Init()
    {
        m_LvArrow.SetActive(false);
        m_NextLv.gameObject.SetActive(false);
        m_LevelUpBtn.SetActive(true);
        m_StepUpBtn.SetActive(false);
        m_NormalCost.SetActive(true);
        m_DoubleCost.SetActive(false);
        m_SelectAllCheck.SetActive(false);
        m_DoubleCostCheck.SetActive(false);
        m_TypePanel.SetActive(false);
        m_PartPanel.SetActive(false);
        m_LevelUpBtn.transform.Find("Active").gameObject.SetActive(false);
        m_LevelUpBtn.transform.Find("Inactive").gameObject.SetActive(true);
        for (int i = 0; i < m_ArrowSprites.Length; i++)
        {
            m_ArrowSprites[i].SetActive(false);
            m_CurrAttrs[i].gameObject.SetActive(false);
            m_NextAttrs[i].gameObject.SetActive(false);
        }
        m_DoubleCostCountLabel.text = m_DoubleCostCount.ToString();

        m_DoubleTipLabel.text   = StrDictionary.GetClientDictionaryString(25105);
        m_CountTipLabel.text    = StrDictionary.GetClientDictionaryString(25115);
        m_ExpSliderAdded.value  = 0;
    }

    /// <summary>
    /// Clears only the preview (next level, arrows, double cost, overflow). m_isDouble, the filters
    /// and the selection are left alone. ResetLevelUpBtn then reads whatever m_SelectItemList
    /// holds.
    /// </summary>
    private void RefreshInit()
    {
        m_LvArrow.SetActive(false);
        m_NextLv.gameObject.SetActive(false);
        m_DoubleCostCount               =       0;
        m_DoubleCostCountLabel.text     =       m_DoubleCostCount.ToString();
        m_ExpExpand                     =       0;
        for (int i = 0; i < m_ArrowSprites.Length; i++)
        {
            m_ArrowSprites[i].SetActive(false);
            m_CurrAttrs[i].gameObject.SetActive(false);
            m_NextAttrs[i].gameObject.SetActive(false);
        }
        ResetLevelUpBtn();
    }

    /// <summary>
    /// m_Unit is assigned before ShowContent's checks, because GetBagListBySelect reads m_Unit.Guid
    /// even when ShowContent returns early on missing table data.
    /// </summary>
    public void InitShow(SMDBenYuanItemUnit vUnit)
    {
        m_Unit              = vUnit;
        ShowContent(vUnit);
        RefreshBagBySelectType();
    }

    /// <summary>
    /// m_BagList must be cleared first, since GetBagListBySelect only appends rows. ResetScroll
    /// returns the list to its start before the fixed 125-row refresh.
    /// </summary>
    private void RefreshBagBySelectType()
    {
        m_WrapContentHelper.ResetScroll();
        m_BagList.Clear();
        GetBagListBySelect();
        m_WrapContentHelper.Refresh(BAG_CAPACITY / BAG_COLUMNS);
    }

    /// <summary>
    /// Returns without touching any UI if the unit, its base row or its level-up row is missing.
    /// The level-up row is found from component, quality, step and current level.
    /// </summary>
    public void ShowContent(SMDBenYuanItemUnit vUnit)
    {
        if (null == vUnit) return;

        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null) return;

        int upId = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, vUnit.Level);
        FB_BenYuanItemLevelUp upData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(upId);
        if (upData == null) return;

        m_Unit                          =       vUnit;
        m_TargetItem.gameObject.name    =       m_Unit.Id.ToString();
        m_TargetItem.ChangeItem(m_Unit);
        m_TargetName.text               =       itemBase.Name;
        m_TargetScore.text              =       global::BenYuanData.GetCombatPower(m_Unit).ToString();
        m_TipLabel.text                 =       StrDictionary.GetClientDictionaryString(25101);

        //已转化次数
        int refreshtime                 =       GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Eid_BenYuanHuaCount);
        // The mission value packs a stamp and a count: value / 1000 is the stamp and value % 1000
        // the count. For example 12345007 gives stamp 12345 and count 7. If CheckRefreshTime with
        // Refresh_Day returns a different stamp, the count is treated as 0.
        int time                        =       refreshtime / 1000;
        int newTime                     =       TimeCheckHelp.CheckRefreshTime(time, ERefreshType.Refresh_Day);
        m_LevelUpCount = refreshtime % 1000;
        if (time != newTime)
        {
            m_LevelUpCount = 0;
        }
        // MyStrBuilder hands out pooled builders, so each Get is paired with a Recycle after
        // ToString and the builder is not used again.
        StringBuilder build = MyStrBuilder.Get();
        build.Append(m_LevelUpCount);
        build.Append("/");
        build.Append(BenYuanData.S_ConvertMAX);
        string numStr = build.ToString();
        MyStrBuilder.Recycle(build);
        m_CountLabel.text = numStr;

        m_ExpSliderAdded.value          =       0;
        
        // At max level the level-up controls are replaced by the step-up button. Several handlers
        // check m_StepUpBtn.activeSelf to ignore input in this state.
        if (m_Unit.Level == itemBase.MaxLevel)
        {
            build = MyStrBuilder.Get();
            build.Append("Lv.");
            build.Append(m_Unit.Level);
            build.Append("  ");
            build.Append(StrDictionary.GetClientDictionaryString(1663013));
            numStr = build.ToString();
            MyStrBuilder.Recycle(build);
            m_CurrLv.text                   =       numStr;
            m_CurrLv.transform.localPosition= new Vector3(-163, m_CurrLv.transform.localPosition.y, m_CurrLv.transform.localPosition.z);
            m_Exp.text                      =       StrDictionary.GetClientDictionaryString(1663014);
            m_NormalCost.SetActive(false);
            m_DoubleCost.SetActive(false);
            m_LevelUpBtn.SetActive(false);
            m_StepUpBtn.SetActive(true);
            m_ExpSlider.value               =       1f;
        }
        else
        {
            build = MyStrBuilder.Get();
            build.Append("Lv.");
            build.Append(m_Unit.Level);
            numStr = build.ToString();
            MyStrBuilder.Recycle(build);
            m_CurrLv.text = numStr;

            // A non-positive Exp requirement leaves the label and base slider as they were, which
            // also prevents dividing by zero. For example, 30 of 120 shows "30/120" and a 0.25
            // slider.
            if (upData.Exp > 0)
            {
                build = MyStrBuilder.Get();
                build.Append(m_Unit.Exp);
                build.Append("/");
                build.Append(upData.Exp);
                numStr = build.ToString();
                MyStrBuilder.Recycle(build);
                m_Exp.text = numStr;
                float value = (float)m_Unit.Exp / (float)upData.Exp;
                value = Mathf.Min(value, 1f);
                m_ExpSlider.value = value;
            }
        }

        // Each visible slot shows the attribute's dictionary name plus its value. Slots with a
        // negative id keep the visibility set by Init or RefreshInit.
        for (int i = 0; i < upData.AttrIdListLength; i++)
        {
            if (upData.GetAttrIdList(i) >= 0)
            {
                int id = upData.GetAttrIdList(i);
                m_CurrAttrs[i].gameObject.SetActive(true);
                build = MyStrBuilder.Get();
                build.Append(StrDictionary.GetClientDictionaryString(id));
                build.Append(" +");
                build.Append(upData.GetAttrValueList(i));
                numStr = build.ToString();
                MyStrBuilder.Recycle(build);
                m_CurrAttrs[i].text = numStr;
            }
        }
    }

    /// <summary>
    /// Splits the whole sorted bag, target included, into rows of BAG_COLUMNS. For example, 10
    /// items give 10 / 4 = 2 full rows plus a row of 10 % 4 = 2.
    /// </summary>
    private void GetBagList()
    {
        List<SMDBenYuanItemUnit> BagList = new List<SMDBenYuanItemUnit>();
        BagList.AddRange(BenYuanData.BagList);
        BagList.Sort(BenYuanData.CompareTo1);
        int count1 = BagList.Count / BAG_COLUMNS;
        int count2 = BagList.Count % BAG_COLUMNS;
        for (int i = 0; i < count1; i++)
        {
            List<SMDBenYuanItemUnit> tempList = new List<SMDBenYuanItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                tempList.Add(BagList[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(tempList);
        }
        if (count2 > 0)
        {
            List<SMDBenYuanItemUnit> tempList = new List<SMDBenYuanItemUnit>();
            for (int j = 0; j < count2; j++)
            {
                tempList.Add(BagList[count1 * BAG_COLUMNS + j]);
            }
            m_BagList.Add(tempList);
        }
    }

    /// <summary>
    /// Copies the bag, removes the first entry whose Guid matches the target, and sorts with
    /// CompareTo1. It then filters by m_SelectIndex, stores the flat result in m_SelectAllBag and
    /// appends four-column rows to m_BagList. Items without base data are dropped.
    /// </summary>
    private void GetBagListBySelect()
    {
        List<SMDBenYuanItemUnit> tempBagList = new List<SMDBenYuanItemUnit>();
        tempBagList.AddRange(BenYuanData.BagList);
        for (int i = 0; i < tempBagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = tempBagList[i];
            if (unit.Guid == m_Unit.Guid)
            {
                tempBagList.Remove(unit);
                break;
            }
        }
        tempBagList.Sort(BenYuanData.CompareTo1);
        List<SMDBenYuanItemUnit> selectedList = new List<SMDBenYuanItemUnit>();
        for (int i = 0; i < tempBagList.Count; i++)     //物品筛选
        {
            SMDBenYuanItemUnit unit = tempBagList[i];
            FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (itemBase != null)
            {
                // Type 1 keeps quality 2 non-suit items, type 2 keeps quality above 2 non-suit
                // items, and type 3 keeps suit items. A part filter keeps items whose Component
                // equals the part value, narrowed by quality when type 1 or 2 is also set.
                if (m_SelectIndex[0] == -1 && m_SelectIndex[1] == -1)   //类型部位都不选
                {
                    selectedList.Add(tempBagList[i]);
                }
                else if (m_SelectIndex[1] == -1)                        //类型选中了，部位没选中
                {
                    if (m_SelectIndex[0] == 1)
                    {
                        if (itemBase.Quality == 2 && itemBase.Component != (int)EBenYuanType.BenYuanSuit)
                        {
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                    else if (m_SelectIndex[0] == 2)
                    {
                        if (itemBase.Quality > 2 && itemBase.Component != (int)EBenYuanType.BenYuanSuit)
                        {
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                    else if (m_SelectIndex[0] == 3)
                    {
                        if (itemBase.Component == (int)EBenYuanType.BenYuanSuit)
                        {
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                }
                else                                                    //部位选中
                {
                    if (m_SelectIndex[0] == -1)                         //类型没选中
                    {
                        if (m_SelectIndex[1] > 0 && itemBase.Component == (int)m_SelectIndex[1])
                        {
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                    else if (m_SelectIndex[0] == 1)
                    {   //蓝色需要再判断品质
                        if (m_SelectIndex[1] > 0 && itemBase.Component == (int)m_SelectIndex[1] && itemBase.Quality == 2)
                        {
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                    else if (m_SelectIndex[0] == 2)
                    {
                        if (m_SelectIndex[1] > 0 && itemBase.Component == (int)m_SelectIndex[1] && itemBase.Quality > 2)
                        {   //紫色及以上需要再判断品质
                            selectedList.Add(tempBagList[i]);
                        }
                    }
                }
            }
        }
        // The sorted, filtered order kept here decides which items SelectAll picks first when the
        // daily count limits the selection.
        m_SelectAllBag.Clear();
        m_SelectAllBag.AddRange(selectedList);
        int count1 = selectedList.Count / BAG_COLUMNS;
        int count2 = selectedList.Count % BAG_COLUMNS;
        for (int i = 0; i < count1; i++)
        {
            List<SMDBenYuanItemUnit> tempList = new List<SMDBenYuanItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                tempList.Add(selectedList[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(tempList);
        }
        if (count2 > 0)
        {
            List<SMDBenYuanItemUnit> tempList = new List<SMDBenYuanItemUnit>();
            for (int i = 0; i < count2; i++)
            {
                tempList.Add(selectedList[count1 * BAG_COLUMNS + i]);
            }
            m_BagList.Add(tempList);
        }
    }

    /// <summary>
    /// An arrow rotated to 180 marks an open panel (see OnSelectBtnClick). Both are reset to 0
    /// here.
    /// </summary>
    private void CloseAllSelectPanel()
    {
        m_TypePanel.SetActive(false);
        m_TypeButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
        m_PartPanel.SetActive(false);
        m_PartButton.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// Paired with ClearSelectList before each selection rebuild, so the frame flags and the
    /// selected list never disagree.
    /// </summary>
    private void ClearSelectFrame()
    {
        if (null != m_SelectFrameDic)
        {
            if (m_SelectFrameDic.Count > 0)
            {
                m_SelectFrameDic.Clear();
            }
        }
    }

    private void ClearSelectList()
    {
        if (null != m_SelectItemList)
        {
            if (m_SelectItemList.Count > 0)
            {
                m_SelectItemList.Clear();
            }
        }
    }

    /// <summary>
    /// Predicts without touching UI whether the selected experience would reach max level. Missing
    /// data or a negative total returns true, which stops the selection loops in SelectAll and
    /// DoubleCheckMax. For example: level 3, exp 50, need 100, selection worth 200. That gives 250,
    /// leaving 150. Level 4 needs 120, leaving 30. Level 5 has Exp below 0, so nextLv is the max
    /// and the result is true.
    /// </summary>
    private bool CheckLevelMax()
    {
        if (null == m_SelectItemList) return true;
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Unit.Id);
        if (itemBase == null) return true;
        int upId = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, m_Unit.Level);
        FB_BenYuanItemLevelUp upData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(upId);
        if (upData == null) return true;

        int addExp = 0;//增加的经验
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            SMDBenYuanItemUnit unit = m_SelectItemList[i];
            addExp += GetItemExp(unit);
        }
        if (addExp < 0) return true;

        bool bResult;
        int needExp = m_Unit.Exp + addExp;//总经验
        if (needExp >= upData.Exp)
        {
            int nextLv = 0;
            int tempExp = needExp - upData.Exp;
            for (int i = 1; i <= itemBase.MaxLevel - m_Unit.Level; i++)
            {
                int tempId = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, m_Unit.Level + i);
                FB_BenYuanItemLevelUp tempData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(tempId);
                // A level with no table row is skipped, and its experience is neither required nor
                // consumed.
                if (tempData == null) continue;
                if (tempData.Exp < 0)
                {
                    nextLv = itemBase.MaxLevel;
                    break;
                }
                else if (tempExp < tempData.Exp)
                {
                    nextLv = m_Unit.Level + i;
                    break;
                }
                else
                {
                    tempExp -= tempData.Exp;
                }
            }
            bResult = nextLv >= itemBase.MaxLevel;
        }
        else
        {
            bResult = false;
        }

        return bResult;
    }

    /// <summary>
    /// An empty selection restores the target's own display through RefreshInit and ShowContent.
    /// Otherwise it sums experience and double cost over the selection, updates the
    /// added-experience slider, and repeats the next-level walk of CheckLevelMax to set
    /// m_isNextMax, m_ExpExpand and the next-level labels and attributes.
    /// </summary>
    private void ShowExp()
    {
        if (null == m_SelectItemList) return;
        //直接退出清除经验条
        if (m_SelectItemList.Count == 0)
        {
            RefreshInit();
            ShowContent(m_Unit);
            return;
        }
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(m_Unit.Id);
        if (itemBase == null) return;
        int upId = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, m_Unit.Level);
        FB_BenYuanItemLevelUp upData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(upId);
        if (upData == null) return;

        int addExp = 0;//增加的经验
        int addDoubleCost = 0;//双倍消耗数量
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            SMDBenYuanItemUnit unit = m_SelectItemList[i];
            addExp += GetItemExp(unit);
            addDoubleCost += GetDoubleCost(unit);
        }
        // Stored before the negative-total return, so ConfirmLevelUp still sees the cost when the
        // experience display is skipped.
        m_DoubleCostCount = addDoubleCost;
        if (addExp < 0) return;

        int needExp = m_Unit.Exp + addExp;//总经验
        // The label shows the uncapped total, for example "250/100", while the overlay slider is
        // capped at 1. The base slider keeps showing only the item's own experience.
        if (upData.Exp > 0)
        {
            StringBuilder build = MyStrBuilder.Get();
            build.Append(needExp);
            build.Append("/");
            build.Append(upData.Exp);
            string numStr = build.ToString();
            MyStrBuilder.Recycle(build);
            m_Exp.text = numStr;
            float value = (float)needExp / (float)upData.Exp;
            value = Mathf.Min(value, 1f);
            m_ExpSliderAdded.value = value;
        }

        m_DoubleCostCountLabel.text = addDoubleCost.ToString();
        // The leftover experience is recorded in m_ExpExpand only when the walk reaches a level
        // with negative Exp. For example, a leftover of 30 there gives m_ExpExpand 30, and
        // CheckExpExpand later asks about it.
        if (needExp >= upData.Exp)
        {
            int nextLv = 0;
            int tempExp = needExp - upData.Exp;
            for (int i = 1; i <= itemBase.MaxLevel - m_Unit.Level; i++)
            {
                int tempId = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, m_Unit.Level + i);
                FB_BenYuanItemLevelUp tempData = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(tempId);
                if (tempData == null) continue;
                if (tempData.Exp < 0)
                {
                    nextLv = itemBase.MaxLevel;
                    m_ExpExpand = tempExp;
                    break;
                }
                else
                {
                    m_ExpExpand = 0;
                    if (tempExp < tempData.Exp)
                    {
                        nextLv = m_Unit.Level + i;
                        break;
                    }
                    else
                    {
                        tempExp -= tempData.Exp;
                    }
                }
            }
            m_isNextMax = nextLv >= itemBase.MaxLevel;
            m_LvArrow.SetActive(true);
            m_NextLv.gameObject.SetActive(true);
            if (m_isNextMax)
            {
                StringBuilder build = MyStrBuilder.Get();
                build.Append("Lv.");
                build.Append(nextLv);
                build.Append("  ");
                build.Append(StrDictionary.GetClientDictionaryString(1663013));
                string numStr = build.ToString();
                MyStrBuilder.Recycle(build);
                m_NextLv.text = numStr;
            }
            else
            {
                StringBuilder build = MyStrBuilder.Get();
                build.Append("Lv.");
                build.Append(nextLv);
                string numStr = build.ToString();
                MyStrBuilder.Recycle(build);
                m_NextLv.text = numStr;
            }
            // The next-level labels show only the predicted level's attribute values. The current
            // labels keep the name plus the value.
            int id = global::BenYuanData.GetLevelUpId(itemBase.Component, itemBase.Quality, itemBase.Step, nextLv);
            FB_BenYuanItemLevelUp upData2 = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(id);
            if (upData2 == null) return;
            for (int i = 0; i < upData2.AttrIdListLength; i++)
            {
                if (upData2.GetAttrIdList(i) >= 0)
                {
                    m_ArrowSprites[i].SetActive(true);
                    m_NextAttrs[i].gameObject.SetActive(true);
                    m_NextAttrs[i].text = upData2.GetAttrValueList(i).ToString();
                }
            }
        }
        else
        {
            m_LvArrow.SetActive(false);
            m_NextLv.gameObject.SetActive(false);
            for (int i = 0; i < itemBase.AttrIdListLength; i++)
            {
                m_ArrowSprites[i].SetActive(false);
                m_NextAttrs[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the selection from scratch. When bSelect is true it takes filtered items in order,
    /// up to S_ConvertMAX minus m_LevelUpCount, and stops after the item that makes CheckLevelMax
    /// true. With a limit of 10 and 7 used, at most 3 items are taken. The bag is then rebuilt so
    /// the cells show their frames.
    /// </summary>
    private void SelectAll(bool bSelect)
    {
        m_IsSelectAll = bSelect;
        m_SelectAllCheck.SetActive(bSelect);
        ClearSelectFrame();
        ClearSelectList();
        int selectCount = BenYuanData.S_ConvertMAX - m_LevelUpCount;
        if (null == m_SelectAllBag) return;
        if (m_SelectAllBag.Count == 0) return;
        if (bSelect)
        {
            for (int i = 0; i < m_SelectAllBag.Count; i++)
            {
                if (i < selectCount)
                {
                    SMDBenYuanItemUnit unit = m_SelectAllBag[i];
                    if (null != unit)
                    {
                        m_SelectItemList.Add(unit);
                        // Dictionary.Add would throw on a repeated Guid. The clear at the top of
                        // this method prevents that.
                        m_SelectFrameDic.Add(unit.Guid, true);
                        if (CheckLevelMax()) break;
                    }
                }
            }
        }
        else
        {
            m_isNextMax = false;
        }
        ResetLevelUpBtn();
        ShowExp();
        RefreshBagBySelectType();
    }

    /// <summary>
    /// Non-positive or missing DoubleCost counts as 0. The same positive DoubleCost also decides
    /// whether GetItemExp doubles an item.
    /// </summary>
    private int GetDoubleCost(SMDBenYuanItemUnit vUnit)
    {
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null) return 0;
        if (itemBase.DoubleCost > 0)
        {
            return itemBase.DoubleCost;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Items of quality 2 or below give their own Exp plus the base row's Exp. Higher qualities
    /// give their own Exp, the base Exp of the step-1 row, every level-up Exp of earlier steps
    /// (levels 0 to MaxLevel inclusive), and their own step's level-up Exp for levels below the
    /// current level. Doubling comes last.
    /// </summary>
    private int GetItemExp(SMDBenYuanItemUnit vUnit)
    {
        int iExp = 0;
        FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (itemBase == null) return 0;
        iExp += vUnit.Exp;
        if (itemBase.Quality > 2)
        {
            // Keeps the thousands-and-above part and the last digit and clears the tens and
            // hundreds. For example, 123456 becomes 123006, and step i + 1 is then found at 123006
            // + (i + 1) * 10.
            int id = vUnit.Id / 1000 * 1000 + vUnit.Id % 10;
            for (int i = 0; i < itemBase.Step; i++)
            {
                int upId = id + (i + 1) * 10;
                FB_BenYuanItemBase tempData = FB_BenYuanItemBaseProvider.Instance.GetDataById(upId);
                if (tempData != null)
                {
                    if (i == 0)
                    {
                        iExp += tempData.Exp;
                    }
                    for (int j = 0; j <= tempData.MaxLevel; j++)
                    {
                        // On the item's own step the sum stops at its current level. Levels it has
                        // not reached are not counted as spent experience.
                        if (i + 1 >= itemBase.Step && j >= vUnit.Level)
                        {
                            break;
                        }
                        // The level-up id is built as Component * 1,000,000 + Quality * 100,000 +
                        // step * 1000 + level. For example, component 3, quality 4, step 2, level
                        // 5 gives 3,402,005.
                        int levelUpId = itemBase.Component * 1000 * 1000 + itemBase.Quality * 1000 * 100 + (i + 1) * 1000 + j;
                        FB_BenYuanItemLevelUp tempLevelUp = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(levelUpId);
                        if (tempLevelUp != null)
                        {
                            if (tempLevelUp.Exp > 0)
                            {
                                iExp += tempLevelUp.Exp;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            iExp += itemBase.Exp;
        }
        if (m_isDouble && itemBase.DoubleCost > 0)   //开启双倍消耗并且为紫色及以上
        {
            iExp *= 2;
        }
        return iExp;
    }

    /// <summary>
    /// While the preview is at max level, adding another item is refused. Clicking an already
    /// selected item is taken as a deselect, so the flag is cleared and ShowExp recomputes it
    /// afterwards.
    /// </summary>
    private bool CheckMaxClick(SMDBenYuanItemUnit vClickItem)
    {
        if (m_isNextMax)
        {
            if (!m_SelectItemList.Contains(vClickItem))
            {
                return true;
            }
            else
            {
                m_isNextMax = false;
            }
        }
        return false;
    }

    /// <summary>
    /// Swaps the Active and Inactive children of the level-up button and keeps m_CanLevelUpBtnClick
    /// in step with whether anything is selected.
    /// </summary>
    private void ResetLevelUpBtn()
    {
        if (m_SelectItemList.Count == 0)
        {
            m_LevelUpBtn.transform.Find("Active").gameObject.SetActive(false);
            m_LevelUpBtn.transform.Find("Inactive").gameObject.SetActive(true);
            m_CanLevelUpBtnClick = false;
        }
        else
        {
            m_LevelUpBtn.transform.Find("Active").gameObject.SetActive(true);
            m_LevelUpBtn.transform.Find("Inactive").gameObject.SetActive(false);
            m_CanLevelUpBtnClick = true;
        }
    }

    /// <summary>
    /// isSelect is the cell's new state from the click event. The three checks run in order: daily
    /// limit used up, selection full for a new item, and preview already at max. Each refusal shows
    /// a tip and turns the cell's frame back off. Otherwise the list and frame flags are updated
    /// and the preview recomputed.
    /// </summary>
    public void OnItemClick(SMDBenYuanItemUnit vUnit, BenYuanItemCtrl vCtrl,bool isSelect)
    {
        if(m_LevelUpCount >= BenYuanData.S_ConvertMAX)
        {
            MessageTipManager.ShowTips(25108);
            vCtrl.SetSelect(false);
            return;
        }
        // With a limit of 10, 7 used and 3 selected, a fourth unselected item is refused, while
        // clicking one of the three still goes through as a deselect.
        if (m_SelectItemList.Count >= BenYuanData.S_ConvertMAX - m_LevelUpCount && !m_SelectItemList.Contains(vUnit))
        {
            MessageTipManager.ShowTips(25110);
            vCtrl.SetSelect(false);
            return;
        }
        if (CheckMaxClick(vUnit))
        {
            MessageTipManager.ShowTips(25109);
            vCtrl.SetSelect(false);
            return;
        }
        if (isSelect)
        {
            if (!m_SelectItemList.Contains(vUnit))
            {
                m_SelectItemList.Add(vUnit);
            }
            if (m_SelectFrameDic.ContainsKey(vUnit.Guid))
            {
                m_SelectFrameDic[vUnit.Guid] = true;
            }
            else
            {
                m_SelectFrameDic.Add(vUnit.Guid, true);
            }
               
        }
        else
        {
            m_SelectItemList.Remove(vUnit);
            if (m_SelectFrameDic.ContainsKey(vUnit.Guid))
            {
                m_SelectFrameDic[vUnit.Guid] = false;
            }
            else
            {
                m_SelectFrameDic.Add(vUnit.Guid, false);
            }
        }
        ResetLevelUpBtn();
        ShowExp();
    }

    /// <summary>
    /// Bag contents may have changed, so the selection and frames are dropped before the filtered
    /// rows are rebuilt.
    /// </summary>
    private void OnRefreshBagList()
    {
        ClearSelectFrame();
        ClearSelectList();
        RefreshBagBySelectType();
    }

    /// <summary>
    /// Redraws from the unit carried by the event, then plays one effect at the lower-left point
    /// and one at each effect point whose current attribute label is visible after the redraw.
    /// </summary>
    private void OnLevelUpSuccess(SMDBenYuanItemUnit vLeveledUpItem)
    {
        RefreshInit();
        ShowContent(vLeveledUpItem);
        EffectManager.Instance.CreateEffect("UIEffect/BG_ui_benyuan_01_fenjie", m_EffectParent, 0, "UIEffect/BG_ui_benyuan_01_fenjie", ETimerLogicTag.ETLT_UI);
        for (int i = 0; i < m_CurrAttrs.Length; i++)
        {
            if (m_CurrAttrs[i].gameObject.activeSelf)
            {
                EffectManager.Instance.CreateEffect("UIEffect/BG_ui_benyuan_shuxingtisheng_01", m_EffectPoints[i], 0, "UIEffect/BG_ui_benyuan_shuxingtisheng_01", ETimerLogicTag.ETLT_UI);
            }
        }
    }

    /// <summary>
    /// Each row object has BAG_COLUMNS child cells. A row index at or past m_BagList.Count, or a
    /// cell past its row's length, gets ChangeItem(null). A frame state is applied only for units
    /// with an entry in m_SelectFrameDic.
    /// </summary>
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        Transform trans = vObj.transform;
        if (nIndex < m_BagList.Count)
        {
            vObj.SetActive(true);
            List<SMDBenYuanItemUnit> list = m_BagList[nIndex];
            if (null != list)
            {
                for (int i = 0; i < BAG_COLUMNS; i++)
                {
                    GameObject cell = trans.GetChild(i).gameObject;
                    cell.SetActive(true);
                    if (i < list.Count)
                    {
                        SMDBenYuanItemUnit unit = list[i];
                        if (null != unit)
                        {
                            cell.name = unit.Id.ToString();
                            BenYuanItemCtrl item = CheckAndAddComp<BenYuanItemCtrl>(cell);
                            item.ChangeItem(unit);
                            item.IsShowBtn(true);
                            if (m_SelectFrameDic.ContainsKey(unit.Guid))
                            {
                                item.SetSelect(m_SelectFrameDic[unit.Guid]);
                            }
                        }
                    }
                    else
                    {
                        CheckAndAddComp<BenYuanItemCtrl>(cell).ChangeItem(null);
                    }
                }
            }
        }
        else
        {
            vObj.SetActive(true);
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject cell = trans.GetChild(i).gameObject;
                cell.SetActive(true);
                CheckAndAddComp<BenYuanItemCtrl>(cell).ChangeItem(null);
            }
        }
    }

    /// <summary>
    /// If any selected item is a non-suit item of quality above 2, it opens a confirm box whose OK
    /// goes on to CheckExpandAfterInclude and returns true so the caller stops. Missing base data
    /// returns false, and no prompt is shown.
    /// </summary>
    private bool CheckIncludeStepUpItem()
    {
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            SMDBenYuanItemUnit unit = (SMDBenYuanItemUnit)m_SelectItemList[i];
            FB_BenYuanItemBase itemBase = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (itemBase == null) return false;
            if (itemBase.Component != (int)EBenYuanType.BenYuanSuit && itemBase.Quality > 2)
            {
                MessageBoxLogic.CloseBox();
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(25103), StrDictionary.GetClientDictionaryString(1663015), CheckExpandAfterInclude, null, StrDictionary.GetClientDictionaryString(1663016), StrDictionary.GetClientDictionaryString(1663017));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A positive overflow is formatted into the prompt text. OK then sends the request through
    /// ConfirmLevelUp.
    /// </summary>
    private bool CheckExpExpand()
    {
        if (m_ExpExpand > 0)
        {
            MessageBoxLogic.CloseBox();
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(25102, m_ExpExpand.ToString()), StrDictionary.GetClientDictionaryString(1663015), ConfirmLevelUp, null, StrDictionary.GetClientDictionaryString(1663016), StrDictionary.GetClientDictionaryString(1663017));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs after the first prompt's OK, so a selection can need two confirmations before anything
    /// is sent.
    /// </summary>
    private void CheckExpandAfterInclude(object pram)
    {
        if (!CheckExpExpand())
        {
            ConfirmLevelUp(null);
        }
    }

    /// <summary>
    /// Diamonds are checked only when doubling is on, against the cost ShowExp stored. The message
    /// carries the target Guid and the selected Guids in selection order. UI updates wait for the
    /// level-up success and bag-update events.
    /// </summary>
    private void ConfirmLevelUp(object pram)
    {
        if (m_isDouble && GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)CurrencyType.DIAMOND) < m_DoubleCostCount)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(3103));
            return;
        }
        List<long> GuidList = new List<long>();
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            GuidList.Add(((SMDBenYuanItemUnit)m_SelectItemList[i]).Guid);
        }
        CG_BenYuanItemLevelUp levelUp = new CG_BenYuanItemLevelUp();
        levelUp.Guid = m_Unit.Guid;
        levelUp.List.AddRange(GuidList);
        levelUp.IsDouble = m_isDouble;
        NetworkSystem.Instance.SendMessage(levelUp);
    }

    /// <summary>
    /// Doubling changes each item's experience, so the previous selection is re-added in order
    /// under the new rates. It is cut to the remaining daily count and stops once CheckLevelMax
    /// holds. For example, five items that fell short before may stop at three once doubled, and
    /// the last two are dropped.
    /// </summary>
    private void DoubleCheckMax()
    {
        if (m_SelectItemList.Count > 0)
        {
            int selectCount = BenYuanData.S_ConvertMAX - m_LevelUpCount;
            List<SMDBenYuanItemUnit> unit = new List<SMDBenYuanItemUnit>();
            unit.AddRange(m_SelectItemList);
            ClearSelectFrame();
            ClearSelectList();
            for (int i = 0; i < unit.Count; i++)
            {
                if (i < selectCount)
                {
                    SMDBenYuanItemUnit unit2 = (SMDBenYuanItemUnit)unit[i];
                    if (null != unit2)
                    {
                        m_SelectItemList.Add(unit2);
                        m_SelectFrameDic.Add(unit2.Guid, true);
                        if (CheckLevelMax()) break;
                    }
                }
            }
            ResetLevelUpBtn();
            ShowExp();
            RefreshBagBySelectType();
        }
    }

    /// <summary>
    /// The order is: a non-empty selection, then the high-quality warning, then the overflow
    /// warning, then the send. Each prompt takes over the flow through its OK callback.
    /// </summary>
    public void OnQiangHuaBtnClick()
    {
        if (!m_CanLevelUpBtnClick)
        {
            return;
        }
        if (CheckIncludeStepUpItem()) return;
        if (CheckExpExpand()) return;
        ConfirmLevelUp(null);
    }

    /// <summary>
    /// Ignored at max level. The toggle follows the checkmark's visibility, and the selection is
    /// then rebuilt, by SelectAll when select-all is on or by DoubleCheckMax otherwise.
    /// </summary>
    public void OnDoubleExpBtnClick()
    {
        if (!m_StepUpBtn.activeSelf)
        {
            if (!m_DoubleCostCheck.activeSelf)
            {
                m_isDouble = true;
                m_DoubleCostCheck.SetActive(true);
                m_NormalCost.SetActive(false);
                m_DoubleCost.SetActive(true);
            }
            else
            {
                m_isDouble = false;
                m_DoubleCostCheck.SetActive(false);
                m_NormalCost.SetActive(true);
                m_DoubleCost.SetActive(false);
            }
            if (m_IsSelectAll)
            {
                SelectAll(m_IsSelectAll);
            }
            else
            {
                DoubleCheckMax();
            }
        }
    }

    /// <summary>
    /// The callback reads m_Unit when it runs, after this panel's close call, and passes the target
    /// to the step-up panel through Event_BenYuanStepUpInit.
    /// </summary>
    public void OnGoToStepUpBtnClick()
    {
        UIManager.CloseUI(EUIID.UI_BenYuanQiangHua, true, false);
        UIManager.ShowUI(EUIID.UI_BenYuanTuPo, delegate
            {
                CEventManager.Instance.FireEvent<SMDBenYuanItemUnit>(EEventType.Event_BenYuanStepUpInit, m_Unit);
            },
            new object[0]);
    }

    /// <summary>
    /// Refused with a tip when the daily count is used up. Otherwise it flips select-all, and
    /// SelectAll rebuilds the selection either way.
    /// </summary>
    public void OnAllBtnClick()
    {
        if (!m_StepUpBtn.activeSelf)
        {
            if (m_LevelUpCount >= BenYuanData.S_ConvertMAX)
            {
                MessageTipManager.ShowTips(25108);
                return;
            }
            SelectAll(!m_IsSelectAll);
        }
    }

    public void OnSelectBtnClick(GameObject go)
    {
        if (!m_StepUpBtn.activeSelf)
        {
            if (go == m_TypeButton)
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
    }

    /// <summary>
    /// A repeat click on the same button only closes the panels. A label that does not parse leaves
    /// the filters unchanged but still becomes the last button. The steps run in order: clear the
    /// selection, rebuild rows and m_SelectAllBag for the new filter, reset the preview, and
    /// reapply select-all to the new list.
    /// </summary>
    public void OnTypeBtnClick(GameObject go)
    {
        if (m_LastTypeBtn != go)
        {
            int result = -1;
            if(int.TryParse(go.GetComponent<UILabel>().text, out result))
            {
                m_SelectType = ESelectType.Type;
                m_SelectIndex[0] = result;
                ClearSelectFrame();
                ClearSelectList();
                m_isNextMax = false;
                RefreshBagBySelectType();
                ShowExp();
                SelectAll(m_IsSelectAll);
                m_TypeButton.transform.Find("Label").GetComponent<UILabel>().text = global::BenYuanData.GetTypeName(result);
            }
            m_LastTypeBtn = go;
        }
        CloseAllSelectPanel();
    }

    /// <summary>
    /// Same flow as OnTypeBtnClick for the part filter in m_SelectIndex[1]. The button caption
    /// comes from GetComponentName1.
    /// </summary>
    public void OnPartBtnClick(GameObject go)
    {
        if (m_LastPartBtn != go)
        {
            int result = -1;
            if(int.TryParse(go.GetComponent<UILabel>().text, out result))
            {
                m_SelectType = ESelectType.Part;
                m_SelectIndex[1] = result;
                ClearSelectFrame();
                ClearSelectList();
                m_isNextMax = false;
                RefreshBagBySelectType();
                ShowExp();
                SelectAll(m_IsSelectAll);
                m_PartButton.transform.Find("Label").GetComponent<UILabel>().text = global::BenYuanData.GetComponentName1(result);
            }
            m_LastPartBtn = go;
        }
        CloseAllSelectPanel();
    }

    /// <summary>
    /// Closing through the mask leaves m_SelectIndex and the list unchanged.
    /// </summary>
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

    public void OnCloseBtnClick()
    {
        UIManager.CloseUI(EUIID.UI_BenYuanQiangHua);
    }
    #endregion
}
