/*
 * Runs a level-up panel for JieYuan items. It lists the equipped items, shows the selected item's
 * current and next level and attribute values, sends level-up requests to the server, and animates
 * the experience bar frame by frame. Awake wires the inspector lists, prepares widgets and builds
 * the list, which selects a row through OnItemClick, then ShowAttrPanel and UpdateJieYuanData. A
 * server success event for the shown component refreshes the panel and sets ShowExpProgress.
 * Update then moves the m_Old* values toward the m_Now* targets until UpdateJieYuanData stops it
 * and, in auto mode, ConfirmLevelUp sends the next request.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class JieYuanLevelUpUI : ComponentBase
{
    // 0-Grid
    private UIGrid m_Grid;
    // 1-ItemCtrl
    private JieYuanItemCtrl m_ItemCtrl;
    // 2-ProgressBar
    private UIProgressBar m_ProgressBar;
    // 3-ScrollView
    private UIScrollView m_ScrollView;
    // 4-NoEquipLabel
    private GameObject m_NoEquipLabel;
    // 5-AttrPanel
    private GameObject m_AttrPanel;
    // 6-RedPoint
    private GameObject m_RedPoint;
    // 7-ListUnit
    private GameObject m_ListUnit;
    // 8-LevelArrow
    private GameObject m_LevelArrow;
    // 9-ActiveLevelUpBtn
    private GameObject m_ActiveLevelUpBtn;
    // 10-UnActiveLevelUpBtn
    private GameObject m_UnActiveLevelUpBtn;
    // 11-AutoLevelUpStartBtn
    private GameObject m_AutoLevelUpStartBtn;
    // 12-AutoLevelUpStopBtn
    private GameObject m_AutoLevelUpStopBtn;
    // 13-BtnEffectPoint
    private GameObject m_BtnEffectPoint;
    // 14-LevelUpSuccessEffectPoint
    private GameObject m_LevelUpSuccessEffectPoint;
    // 15-LevelEffectPoint
    private GameObject m_LevelEffectPoint;

    /// <summary>
    /// Filled from the game object list at indexes 16-18, 19-21 and 22-24, in that order, one slot
    /// per attribute row.
    /// </summary>
    private GameObject[] m_AttrEffectPoints = new GameObject[3];
    private GameObject[] m_ArrowGo = new GameObject[3];
    private GameObject[] m_AttrListGo = new GameObject[3];
    // 25-ItemIconEffectPoint
    private GameObject m_ItemIconEffectPoint;
    // 26-ExpBarEffectPoint
    private GameObject m_ExpBarEffectPoint;
    // 27-JieYuanExpPrefab
    private GameObject m_JieYuanExpPrefab;
    // 28-JieYuanExpEffectRoot
    private Transform m_JieYuanExpEffectRoot;

    // 0-InfoLabel
    private UILabel m_InfoLabel;
    // 1-CostLabel
    private UILabel m_CostLabel;
    // 2-LevelBefore
    private UILabel m_LevelBefore;
    // 3-LevelAfter
    private UILabel m_LevelAfter;
    // 4-Exp
    private UILabel m_Exp;

    /// <summary>
    /// Filled from the label list at indexes 5-7 (before) and 8-10 (after); the names below take
    /// 11-13.
    /// </summary>
    private UILabel[] m_AttrBefore = new UILabel[3];
    private UILabel[] m_AttrAfter = new UILabel[3];

    private UILabel[] m_AttrNameList = new UILabel[3];
    /// <summary>
    /// Row index of the previous selection, or -1 before the first click; OnItemClick calls
    /// SetClickState on it before marking the new row.
    /// </summary>
    private int m_LastIndex = -1;
    /// <summary>
    /// CurId is the m_UnitList index of the row on display; CurComponent is that item's component
    /// number, which OnLevelUpSuccess matches against the server reply.
    /// </summary>
    private int CurId = -1;
    private int CurComponent = -1;
    /// <summary>
    /// Per-component levels indexed by Component - 1. NewLevelList takes each server reply and
    /// OldLevelList catches up inside ShowLevelUpEffect, so the gap between them plays the level
    /// effects once per reply.
    /// </summary>
    List<int> OldLevelList = new List<int>();
    List<int> NewLevelList = new List<int>();

    private List<JieYuanLevelUpUnit> m_UnitList = new List<JieYuanLevelUpUnit>();
    /// <summary>
    /// Maps a component number to its row object; only the first row seen for a component is
    /// stored. It is used to pick the initial selection.
    /// </summary>
    private Dictionary<int, GameObject> m_ComponentDic = new Dictionary<int, GameObject>();

    // 0-LevelUpBtn
    private UIButton m_LevelUpBtn;
    // 1-AutoLevelUpBtn
    private UIButton m_AutoLevelUpBtn;
    // 0-JieYuanCurExp
    private UISprite m_JieYuanCurExp;

    /// <summary>
    /// Set while auto mode runs; each finished bar animation then sends another request.
    /// </summary>
    private bool bIsAuto;
    private SMDJieYuanItemUnit CurItem;
    /// <summary>
    /// Gates UpdateExpBarEffect. OnLevelUpSuccess sets it and UpdateJieYuanData clears it.
    /// </summary>
    private bool ShowExpProgress;
    /// <summary>
    /// True in auto mode and false after a manual click; when true, ShowLevelUpEffect skips the
    /// button effect.
    /// </summary>
    private bool ShowSuccessEffect;

    /// <summary>
    /// Reads the pool on every access, so each use sees the current player data.
    /// </summary>
    private JieYuanData JieYuanData => GameManager.gameManager.PlayerDataPool.JieYuanData;

    /// <summary>
    /// Depends on the fixed order of the AttributeList entries. Buttons 0-3 are level up, auto
    /// start, auto stop and close. Labels 0-4 are the single labels, followed by three blocks of
    /// three attribute labels. Game objects 0-15 are the single objects, then three blocks of
    /// three, then four trailing objects.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> vGameObjList = attrList.m_lstGameObj;
        List<UILabel> vLabelList = attrList.m_lstLabel;
        List<UISprite> vSpriteList = attrList.m_lstSprite;
        List<UIButton> vUIButtonList = attrList.m_lstUIButton;

        m_LevelUpBtn = vUIButtonList[0];
        m_AutoLevelUpBtn = vUIButtonList[1];
        // Buttons 2 and 3 are wired here but not kept in fields, because only the first two are
        // enabled and disabled later.
        vUIButtonList[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnLevelUpBtnClick)));
        vUIButtonList[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnStartAutoLevelUpBtnClick)));
        vUIButtonList[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnStopAutoLevelUpBtnClick)));
        vUIButtonList[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));

        m_InfoLabel = vLabelList[0];
        m_CostLabel = vLabelList[1];
        m_LevelBefore = vLabelList[2];
        m_LevelAfter = vLabelList[3];
        m_Exp = vLabelList[4];

        for (int i = 0; i < m_AttrBefore.Length; ++i)
        {
            m_AttrBefore[i] = vLabelList[5 + i];
        }

        for (int i = 0; i < m_AttrAfter.Length; ++i)
        {
            m_AttrAfter[i] = vLabelList[5 + m_AttrBefore.Length + i];
        }

        for (int i = 0; i < m_AttrNameList.Length; ++i)
        {
            m_AttrNameList[i] = vLabelList[5 + m_AttrBefore.Length + m_AttrAfter.Length + i];
        }

        m_Grid = vGameObjList[0].GetComponent<UIGrid>();
        m_ItemCtrl = CheckAndAddComp<JieYuanItemCtrl>(vGameObjList[1]);
        m_ProgressBar = vGameObjList[2].GetComponent<UIProgressBar>();
        m_ScrollView = vGameObjList[3].GetComponent<UIScrollView>();
        m_NoEquipLabel = vGameObjList[4];
        m_AttrPanel = vGameObjList[5];
        m_RedPoint = vGameObjList[6];
        m_ListUnit = vGameObjList[7];
        m_LevelArrow = vGameObjList[8];
        m_ActiveLevelUpBtn = vGameObjList[9];
        m_UnActiveLevelUpBtn = vGameObjList[10];
        m_AutoLevelUpStartBtn = vGameObjList[11];
        m_AutoLevelUpStopBtn = vGameObjList[12];
        m_BtnEffectPoint = vGameObjList[13];
        m_LevelUpSuccessEffectPoint = vGameObjList[14];
        m_LevelEffectPoint = vGameObjList[15];

        for (int i = 0; i < m_AttrEffectPoints.Length; ++i)
        {
            m_AttrEffectPoints[i] = vGameObjList[16 + i];
        }

        for (int i = 0; i < m_ArrowGo.Length; ++i)
        {
            m_ArrowGo[i] = vGameObjList[16 + m_AttrEffectPoints.Length + i];
        }

        for (int i = 0; i < m_AttrListGo.Length; ++i)
        {
            m_AttrListGo[i] = vGameObjList[16 + m_AttrEffectPoints.Length + m_ArrowGo.Length + i];
        }

        // The offset works out to 16 + 3 + 3 + 3 = 25, so the four trailing objects sit at indexes
        // 25 to 28, matching the field comments.
        m_ItemIconEffectPoint = vGameObjList[16 + m_AttrEffectPoints.Length + m_ArrowGo.Length + m_AttrListGo.Length];
        m_ExpBarEffectPoint = vGameObjList[17 + m_AttrEffectPoints.Length + m_ArrowGo.Length + m_AttrListGo.Length];
        m_JieYuanExpPrefab = vGameObjList[18 + m_AttrEffectPoints.Length + m_ArrowGo.Length + m_AttrListGo.Length];
        m_JieYuanExpEffectRoot = vGameObjList[19 + m_AttrEffectPoints.Length + m_ArrowGo.Length + m_AttrListGo.Length].transform;

        m_JieYuanCurExp = vSpriteList[0];
    }

    /// <summary>
    /// The order matters. References must exist before Init touches them, Init must create
    /// m_JieYuanExpEffect before InitContent shows or hides it, and OnEnable is called here to
    /// register the success event before any request can be sent.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        Init();
        OnEnable();
        Start();
        CreateUpdateTimer(ComponentBase.UpdateTimerType.FRAME);
    }

    private void Start()
    {
        InitContent();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_JieYuanLevelUp_Ret>(EEventType.Event_JieYuanLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_JieYuanLevelUp_Ret>(EEventType.Event_JieYuanLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void Update()
    {
        UpdateExpBarEffect();
    }

    /// <summary>
    /// Unregisters the event first so a late server reply cannot call OnLevelUpSuccess after the
    /// fields below are nulled.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();

        m_Grid = null;
        m_ItemCtrl = null;
        m_ProgressBar = null;
        m_ScrollView = null;
        m_NoEquipLabel = null;
        m_AttrPanel = null;
        m_RedPoint = null;
        m_ListUnit = null;
        m_LevelArrow = null;
        m_ActiveLevelUpBtn = null;
        m_UnActiveLevelUpBtn = null;
        m_AutoLevelUpStartBtn = null;
        m_AutoLevelUpStopBtn = null;
        m_BtnEffectPoint = null;
        m_LevelUpSuccessEffectPoint = null;
        m_LevelEffectPoint = null;
        m_AttrEffectPoints = null;
        m_ArrowGo = null;
        m_AttrListGo = null;
        m_ItemIconEffectPoint = null;
        m_ExpBarEffectPoint = null;
        m_JieYuanExpPrefab = null;
        m_JieYuanExpEffectRoot = null;
        m_InfoLabel = null;
        m_CostLabel = null;
        m_LevelBefore = null;
        m_LevelAfter = null;
        m_Exp = null;
        m_AttrBefore = null;
        m_AttrAfter = null;
        m_AttrNameList = null;
        m_LevelUpBtn = null;
        m_AutoLevelUpBtn = null;
        m_JieYuanCurExp = null;

        OldLevelList = null;
        NewLevelList = null;
        m_UnitList = null;
        m_ComponentDic = null;
        m_JieYuanExpEffect = null;
    }

    /// <summary>
    /// Hides the next-level widgets until a selection shows them and resets the buttons to manual
    /// mode. Both level lists start as copies of the same levels, so no level effect plays until a
    /// reply raises NewLevelList.
    /// </summary>
    private void Init()
    {
        m_LevelAfter.gameObject.SetActive(false);
        m_LevelArrow.SetActive(false);
        for (int i = 0; i < m_AttrListGo.Length; ++i)
        {
            m_AttrListGo[i].SetActive(false);
        }
        for (int i = 0; i < m_ArrowGo.Length; ++i)
        {
            m_ArrowGo[i].SetActive(false);
        }
        m_ActiveLevelUpBtn.SetActive(true);
        m_AutoLevelUpStartBtn.SetActive(true);
        m_UnActiveLevelUpBtn.SetActive(false);
        m_AutoLevelUpStopBtn.SetActive(false);

        OldLevelList.AddRange(JieYuanData.StrengthenLevel);
        NewLevelList.AddRange(JieYuanData.StrengthenLevel);

        m_InfoLabel.text = StrDictionary.GetClientDictionaryString(25503); 

        // The bar-tip effect is created once here and only moved or toggled afterwards.
        m_JieYuanExpEffect = GameObject.Instantiate(m_JieYuanExpPrefab, m_JieYuanExpEffectRoot);
    }

    private void InitContent()
    {
        InitEquipList();
        UpdateRedPoint();
    }

    /// <summary>
    /// Builds one row per sorted item and then selects a row. With an empty list it disables both
    /// buttons, shows "0/0" and selects nothing, so CurItem stays null and CanLevelUp returns
    /// false.
    /// </summary>
    private void InitEquipList()
    {
        List<SMDJieYuanItemUnit> vList = GetSortedList();
        int firstComponent = 0;
        if (vList.Count == 0)
        {
            m_NoEquipLabel.SetActive(true);
            m_AttrPanel.SetActive(false);
            m_LevelUpBtn.isEnabled = false;
            m_AutoLevelUpBtn.isEnabled = false;
            m_RedPoint.SetActive(false);
            m_Exp.text = "0/0";
            m_ItemCtrl.gameObject.SetActive(false);
            m_ProgressBar.Set(0f);
            m_JieYuanExpEffect.SetActive(false);
        }
        else
        {
            m_ItemCtrl.gameObject.SetActive(true);
            m_NoEquipLabel.SetActive(false);
            m_LevelUpBtn.isEnabled = true;
            m_AutoLevelUpBtn.isEnabled = true;
            for (int i = 0; i < vList.Count; ++i)
            {
                var unit = vList[i];
                // Each row is named by its position in the sorted list. OnItemClick parses that
                // name back as the m_UnitList index.
                var go = NGUITools.AddChild(m_Grid.gameObject, m_ListUnit);
                go.name = i.ToString();
                var listUnit = CheckAndAddComp<JieYuanLevelUpUnit>(go);
                if (listUnit != null)
                {
                    var jyBase = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                    if (jyBase != null)
                    {
                        if (!m_ComponentDic.ContainsKey(jyBase.Component))
                        {
                            m_ComponentDic.Add(jyBase.Component, go);
                        }

                        listUnit.SetJieYuanLevelUpUnit(unit);
                        m_UnitList.Add(listUnit);
                        UIEventListener.Get(go).onClick = OnItemClick;
                        // The default selection is the component of the row at index 0, recorded
                        // only when that row has base data.
                        if (i == 0)
                        {
                            firstComponent = jyBase.Component;
                        }
                    }
                }
            }

            m_Grid.Reposition();
            m_ScrollView.ResetPosition();

            // A preset LevelUpSelectComponent takes priority over the first row. OnItemClick
            // resets it to -1 after scrolling to it.
            if (JieYuanData.LevelUpSelectComponent != -1)
            {
                OnItemClick(m_ComponentDic[JieYuanData.LevelUpSelectComponent]);
            }
            else
            {
                OnItemClick(m_ComponentDic[firstComponent]);
            }
        }
    }

    /// <summary>
    /// Returns items in two groups, each kept in component order. Items that can level up come
    /// first, then those that cannot. An item is dropped when it has no base data, its component
    /// falls outside 1..StrengthenLevel.Count, or no level-up row exists for its current level.
    /// </summary>
    private List<SMDJieYuanItemUnit> GetSortedList()
    {
        var JieYuanEquipList = new List<SMDJieYuanItemUnit>();
        JieYuanEquipList.AddRange(JieYuanData.EquipList);
        JieYuanEquipList.Sort(JieYuanData.CompareByComponent);

        var EquipListAfterSort = new List<SMDJieYuanItemUnit>();
        // 痕迹/遗物等级 < 最高等级且可升级
        for (int i = 0; i < JieYuanEquipList.Count; ++i)
        {
            var EquipItem = JieYuanEquipList[i];
            var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(EquipItem.Id);
            if (fJieYuanBase != null)
            {
                int JieYuanIndex = fJieYuanBase.Component - 1;
                if (0 <= JieYuanIndex && JieYuanIndex < JieYuanData.StrengthenLevel.Count)
                {
                    int JieYuanStrengthenLevel = JieYuanData.StrengthenLevel[JieYuanIndex];
                    // Level-up rows are keyed as component * 1000 + level; component 2 at level 15
                    // looks up 2015.
                    var fJieYuanLevelUpNext = FB_JieYuanLevelUpProvider.Instance.GetDataById(fJieYuanBase.Component * 1000 + JieYuanStrengthenLevel);
                    if (fJieYuanLevelUpNext != null && JieYuanData.CanJieYuanLevelUpNext(EquipItem.Id))
                    {
                        EquipListAfterSort.Add(EquipItem);
                    }
                }
            }
        }

        // 痕迹/遗物等级满级或升级材料不足
        for (int i = 0; i < JieYuanEquipList.Count; ++i)
        {
            var EquipItem = JieYuanEquipList[i];
            var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(EquipItem.Id);
            if (fJieYuanBase != null)
            {
                int JieYuanIndex = fJieYuanBase.Component - 1;
                if (0 <= JieYuanIndex && JieYuanIndex < JieYuanData.StrengthenLevel.Count)
                {
                    int JieYuanStrengthenLevel = JieYuanData.StrengthenLevel[JieYuanIndex];
                    var fJieYuanLevelUpNext = FB_JieYuanLevelUpProvider.Instance.GetDataById(fJieYuanBase.Component * 1000 + JieYuanStrengthenLevel);
                    if (fJieYuanLevelUpNext != null && !JieYuanData.CanJieYuanLevelUpNext(EquipItem.Id))
                    {
                        EquipListAfterSort.Add(EquipItem);
                    }
                }
            }
        }

        return EquipListAfterSort;
    }

    /// <summary>
    /// Fills the panel for row nId from the level-up row at the current level and, unless the item
    /// is maxed, from the row at level + 1. It sets m_NowExp, m_NeedExp and m_NowLevel as animation
    /// targets but leaves the m_Old* values alone. After a reply, the bar therefore animates from
    /// the pre-reply values to these targets.
    /// </summary>
    private void ShowAttrPanel(int nId)
    {
        if (nId < 0 || nId >= m_UnitList.Count)
        {
            return;
        }
        // CurId is updated before the checks below, so it can point to a row whose panel was not
        // refreshed.
        CurId = nId;
        if (m_UnitList[nId].CurUnit == null)
        {
            return;
        }
        CurItem = m_UnitList[nId].CurUnit;
        var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(m_UnitList[nId].CurUnit.Id);
        if (fJieYuanBase == null)
        {
            return;
        }
        CurComponent = fJieYuanBase.Component;

        int JieYuanIndex = fJieYuanBase.Component - 1;
        if (JieYuanIndex < 0 || JieYuanIndex >= JieYuanData.StrengthenLevel.Count)
        {
            return;
        }

        int JieYuanStrengthenLevel = JieYuanData.StrengthenLevel[JieYuanIndex];
        // 物品重铸前属性
        var fJieYuanLevelUp = FB_JieYuanLevelUpProvider.Instance.GetDataById(fJieYuanBase.Component * 1000 + JieYuanStrengthenLevel);
        if (fJieYuanLevelUp == null)
        {
            return;
        }

        m_ItemCtrl.ChangeItem(CurItem, false, false);
        m_ItemCtrl.bIsGetPath = true;
        m_ItemCtrl.SetNoneBtnOnClick();
        m_UnitList[nId].RefreshLevelLabel(JieYuanStrengthenLevel, false);

        m_LevelBefore.text = JieYuanStrengthenLevel.ToString();

        int nHaveExp = GameManager.gameManager.PlayerDataPool.Money.GetMoney_JieYuanPoint();
        int nNeedExp = fJieYuanLevelUp.ExpByTime;

        // The label shows SetMoneyCount() over the cost. The first number is red when the held
        // points are below ExpByTime, and being short also stops auto mode.
        bool bCanLevelUpByMoney;
        if (nHaveExp < nNeedExp)
        {
            OnStopAutoLevelUpBtnClick();
            m_CostLabel.text = string.Format("[ff5d6bff]{0}[-][5fffb9ff]/{1}[-]", GameManager.gameManager.PlayerDataPool.JieYuanData.SetMoneyCount(), nNeedExp);
            bCanLevelUpByMoney = false;
        }
        else
        {
            m_CostLabel.text = string.Format("[5fffb9ff]{0}[-][5fffb9ff]/{1}[-]",GameManager.gameManager.PlayerDataPool.JieYuanData.SetMoneyCount(), nNeedExp);
            bCanLevelUpByMoney = true;
        }

        // 属性1 属性2 属性3
        for (int i = 0; i < m_AttrNameList.Length; ++i)
        {
            // Only the first min(3, AttrIdListLength) rows are touched. Rows past that keep
            // whatever an earlier selection left there.
            if (i < fJieYuanLevelUp.AttrIdListLength)
            {
                int nAttrId = fJieYuanLevelUp.GetAttrIdList(i);
                int nAttrValue = fJieYuanLevelUp.GetAttrValueList(i);
                // A negative id or value hides that attribute row.
                if (nAttrId < 0 || nAttrValue < 0)
                {
                    m_AttrListGo[i].SetActive(false);
                }
                else
                {
                    m_AttrListGo[i].SetActive(true);
                    m_AttrNameList[i].gameObject.SetActive(true);
                    m_AttrNameList[i].text = FormatString(StrDictionary.GetClientDictionaryString(nAttrId)) + ":";
                    m_AttrBefore[i].text = nAttrValue.ToString();
                }
            }
        }

        // 已满级
        bool bCanLevelUpByLevel;
        // At max level the after-values and arrows are hidden, auto mode stops, and the cost label
        // is overwritten with the cost alone.
        if (!JieYuanData.CanJieYuanLevelUpNext(m_UnitList[nId].CurUnit.Id))
        {
            bCanLevelUpByLevel = false;
            OnStopAutoLevelUpBtnClick();

            for (int i = 0; i < m_ArrowGo.Length; ++i)
            {
                m_ArrowGo[i].SetActive(false);
            }

            for (int i = 0; i < m_AttrAfter.Length; ++i)
            {
                m_AttrAfter[i].gameObject.SetActive(false);
            }
            m_CostLabel.text = string.Format("[5fffb9ff]{0}[-]", nNeedExp);
            m_LevelAfter.gameObject.SetActive(false);
            m_LevelArrow.gameObject.SetActive(false);
            m_UnitList[nId].RefreshLevelLabel(JieYuanStrengthenLevel, true);
        }
        else
        {
            bCanLevelUpByLevel = true;
            m_LevelAfter.gameObject.SetActive(true);
            m_LevelArrow.SetActive(true);
            m_LevelAfter.text = (JieYuanStrengthenLevel + 1).ToString();

            // The next row is looked up as key + 1; level 15 of component 2 uses 2016 for the
            // after-values.
            var fJieYuanLevelUpNext = FB_JieYuanLevelUpProvider.Instance.GetDataById(fJieYuanBase.Component * 1000 + JieYuanStrengthenLevel + 1);

            for (int i = 0; i < m_AttrNameList.Length; ++i)
            {
                if (i < fJieYuanLevelUpNext.AttrIdListLength)
                {
                    int nAttrValue = fJieYuanLevelUpNext.GetAttrValueList(i);
                    m_ArrowGo[i].SetActive(true);
                    m_AttrAfter[i].gameObject.SetActive(true);
                    m_AttrAfter[i].text = nAttrValue.ToString();
                }
            }

            // The animation targets come from the stored experience for this component and the
            // ExpNeed of the current-level row.
            m_NowExp = JieYuanData.StrengthenExp[JieYuanIndex];
            m_NeedExp = fJieYuanLevelUp.ExpNeed;
            m_NowLevel = JieYuanStrengthenLevel;
        }

        // The red point and both buttons need both conditions. In auto mode the manual button
        // stays disabled even when they hold.
        m_RedPoint.SetActive(bCanLevelUpByMoney && bCanLevelUpByLevel);
        if (!bIsAuto)
        {
            m_LevelUpBtn.isEnabled = (bCanLevelUpByMoney && bCanLevelUpByLevel);
        }
        else
        {
            m_LevelUpBtn.isEnabled = false;
        }

        m_AutoLevelUpBtn.isEnabled = (bCanLevelUpByMoney && bCanLevelUpByLevel);

        // Disabling the tween, resetting its factor to 0 and enabling it again restarts the arrow
        // motion from its start on each refresh.
        TweenPosition tweenPosition = m_LevelArrow.GetComponent<TweenPosition>();
        if (tweenPosition != null)
        {
            tweenPosition.enabled = false;
            tweenPosition.tweenFactor = 0f;
            tweenPosition.enabled = true;
        }

        for (int i = 0; i < m_ArrowGo.Length; ++i)
        {
            TweenPosition arrowPos = m_ArrowGo[i].GetComponent<TweenPosition>();
            if (arrowPos != null)
            {
                arrowPos.enabled = false;
                arrowPos.tweenFactor = 0f;
                arrowPos.enabled = true;
            }
        }
    }

    /// <summary>
    /// Runs each frame while ShowExpProgress is set and plays its sound on every such frame.
    /// m_OldExp grows by at least 1 per frame at m_Speed per second. With ExpNeed 200 the speed is
    /// 600, which gives about 10 per frame at 60 fps.
    /// </summary>
    private void UpdateExpBarEffect()
    {
        if (!ShowExpProgress)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        bool isLevelingUp = m_OldLevel < m_NowLevel;
        m_OldExp += Mathf.Max(1, Convert.ToInt32(m_Speed * Time.deltaTime));
        // While the shown level trails the target level, reaching m_OldNeedExp wraps the bar to 0,
        // raises the shown level, switches to the new level's need and plays the level effects.
        if (isLevelingUp && m_OldExp >= m_OldNeedExp)
        {
            m_OldExp = 0;
            m_OldLevel++;
            m_OldNeedExp = m_NeedExp;
            m_Speed = m_NeedExp * 3f;
            ShowLevelUpEffect();
            // Once the shown level catches up, the rest of the run fills toward m_NowExp on the
            // new level.
            if (m_OldLevel >= m_NowLevel)
            {
                isLevelingUp = false;
            }
        }
        // Clamped so an overshoot in the last frame does not push the bar or the tip effect past
        // the end.
        float curExpProgress = (float)m_OldExp / (float)m_OldNeedExp;
        curExpProgress = Mathf.Clamp01(curExpProgress);
        m_ProgressBar.Set(curExpProgress);

        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(m_OldExp);
        sb.Append("/");
        sb.Append(m_NeedExp);
        string expText = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(m_Exp, expText);

        // The tip sits at minWidth + (width - minWidth) * progress. With minWidth 10, width 310
        // and progress 0.5 it sits at 160. The effect is hidden at zero progress.
        m_JieYuanExpEffect.transform.localPosition = new Vector3((float) m_JieYuanCurExp.minWidth + (float) (m_JieYuanCurExp.width - m_JieYuanCurExp.minWidth) * curExpProgress, 0f, 0f);
        m_JieYuanExpEffect.SetActive(curExpProgress > float.Epsilon);

        // Completion re-syncs the state from player data and stops the animation. In auto mode it
        // then chains the next request, so auto steps are paced by the animation.
        if (!isLevelingUp && m_OldExp >= m_NowExp)
        {
            UpdateJieYuanData(CurId);
            if (bIsAuto)
            {
                ConfirmLevelUp();
            }
        }
    }

    /// <summary>
    /// Loads the shown item's level and experience into both the m_Old* and m_Now* fields, leaving
    /// no progress pending, and clears ShowExpProgress. At max level it shows a full bar with the
    /// tip at the right end instead.
    /// </summary>
    private void UpdateJieYuanData(int nId)
    {
        if (nId < 0 || nId >= m_UnitList.Count)
        {
            return;
        }
        if (m_UnitList[nId].CurUnit == null)
        {
            return;
        }
        var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(m_UnitList[nId].CurUnit.Id);
        if (fJieYuanBase == null)
        {
            return;
        }

        int JieYuanStrengthenLevel = JieYuanData.GetJieYuanStrengthenLevel(fJieYuanBase.Component);
        // 物品重铸前属性
        var fJieYuanLevelUp = FB_JieYuanLevelUpProvider.Instance.GetDataById(fJieYuanBase.Component * 1000 + JieYuanStrengthenLevel);
        if(fJieYuanLevelUp == null)
        {
            return;
        }
        // Cleared only after both lookups succeed. An early return leaves a running animation
        // going.
        ShowExpProgress = false;

        if (!JieYuanData.CanJieYuanLevelUpNext(m_UnitList[nId].CurUnit.Id))
        {
            m_ProgressBar.Set(1f);
            m_Exp.text = StrDictionary.GetClientDictionaryString(1663014);
            m_JieYuanExpEffect.transform.localPosition = new Vector3(m_JieYuanCurExp.width, 0f, 0f);
            m_JieYuanExpEffect.SetActive(true);
        }
        else
        { 
            // 物品重铸前经验
            m_OldExp = JieYuanData.GetJieYuanStrengthenExp(fJieYuanBase.Component);
            m_NowExp = JieYuanData.GetJieYuanStrengthenExp(fJieYuanBase.Component);
            m_OldNeedExp = fJieYuanLevelUp.ExpNeed;
            m_NeedExp = fJieYuanLevelUp.ExpNeed;
            m_OldLevel = JieYuanData.GetJieYuanStrengthenLevel(fJieYuanBase.Component);
            m_NowLevel = JieYuanData.GetJieYuanStrengthenLevel(fJieYuanBase.Component);
            // When ExpNeed is 0 the bar, the label and the speed keep their previous values.
            if (m_NeedExp != 0)
            {
                float percent = (float)m_NowExp / (float)m_NeedExp;
                m_ProgressBar.value = percent;
                m_Exp.text = m_NowExp + "/" + m_NeedExp;
                // Speed is three times the level's need per second, so a full bar takes about a
                // third of a second.
                m_Speed = fJieYuanLevelUp.ExpNeed * 3f;
                m_JieYuanExpEffect.transform.localPosition = new Vector3((float) (m_JieYuanCurExp.minWidth + (m_JieYuanCurExp.width - m_JieYuanCurExp.minWidth) * percent), 0f, 0f);
                m_JieYuanExpEffect.SetActive(percent > float.Epsilon);
            }
        }
    }

    private string m_EffectName1 = "WS_UI_jinengshengji_anniu";
    private string m_EffectName2 = "WS_UI_shuxingtisheng_01_tip";
    private string m_EffectName3 = "WS_UI_jieyuan_07_DJTS";
    private string m_ExpBarEffectName = "WS_UI_jindutiao_01";
    private GameObject m_JieYuanExpEffect;

    /// <summary>
    /// m_Old* is what the bar currently shows and m_Now* is where it should end. Both stay -1 until
    /// UpdateJieYuanData loads them.
    /// </summary>
    private int m_OldExp = -1;
    private int m_NowExp = -1;
    private int m_OldNeedExp = -1;
    private int m_NeedExp = -1;
    private int m_OldLevel = -1;
    private int m_NowLevel = -1;
    /// <summary>
    /// Experience units per second, scaled by Time.deltaTime in UpdateExpBarEffect.
    /// </summary>
    private float m_Speed = 1000f;

    /// <summary>
    /// Called at each level wrap during the bar animation. The button effect plays only outside
    /// auto mode. The level, attribute and icon effects play only when the reply's level exceeds
    /// the recorded one, and then OldLevelList is synced so they do not repeat for the same reply.
    /// </summary>
    private void ShowLevelUpEffect()
    {
        if(!ShowSuccessEffect)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + m_EffectName1, m_BtnEffectPoint, 0, m_EffectName1, 2000, null, false);
        }
        int lastLevel = OldLevelList[CurComponent - 1];
        int curLevel = NewLevelList[CurComponent - 1];
        if (curLevel > lastLevel)
        {
            OldLevelList[CurComponent - 1] = curLevel;

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("WSUIeffect/");
            sb.Append(m_EffectName2);
            string playEff = sb.ToString();
            MyStrBuilder.Recycle(sb);

            EffectManager.Instance.CreateEffect(playEff, m_LevelEffectPoint, 0, m_EffectName2, 1000, null, false);
            var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(CurItem.Id);
            if (fJieYuanBase != null)
            {
                for (int j = 0; j < fJieYuanBase.BaseAttrIdListLength; ++j)
                {
                    // Effects go only to attribute slots that exist, up to three, and whose base
                    // id and value are non-negative.
                    if (fJieYuanBase.GetBaseAttrIdList(j) >= 0 && 
                        fJieYuanBase.GetBaseAttrValueList(j) >= 0 &&
                        j < m_AttrEffectPoints.Length)
                    {
                        EffectManager.Instance.CreateEffect(playEff, m_AttrEffectPoints[j], 0, m_EffectName2, 1000, null, false);
                    }
                }
            }

            sb = MyStrBuilder.Get();
            sb.Append("WSUIeffect/");
            sb.Append(m_EffectName3);
            playEff = sb.ToString();
            MyStrBuilder.Recycle(sb);

            EffectManager.Instance.CreateEffect(playEff, m_ItemIconEffectPoint, 0, m_EffectName3, 1000, null, false);
        }
    }



    /// <summary>
    /// Uses the same check as CanLevelUp, so a row's red point means a request would be sent for
    /// it.
    /// </summary>
    private void UpdateRedPoint()
    {
        for (int i = 0; i < m_UnitList.Count; ++i)
        {
            var unit = m_UnitList[i];
            if (unit != null)
            {
                var item = unit.CurUnit;
                if (item != null)
                {
                    var hasRedPoint = JieYuanData.CheckLevelUpUnitRedPoint(item.Id);
                    unit.SetRedPoint(hasRedPoint);
                }
            }
        }
    }

    /// <summary>
    /// Stores the server's level for the component; ShowLevelUpEffect compares it with
    /// OldLevelList.
    /// </summary>
    private void UpdateEffect(GC_JieYuanLevelUp_Ret vMsg)
    {
        NewLevelList[vMsg.Component - 1] = vMsg.EquipLevel;
    }

    /// <summary>
    /// Replies for other components are ignored. The panel is refreshed first so new targets are
    /// set, then the level is recorded, then the animation starts on the next Update.
    /// </summary>
    private void OnLevelUpSuccess(GC_JieYuanLevelUp_Ret vMsg)
    {
        if (vMsg.Component == CurComponent)
        {
            ShowAttrPanel(CurId);
            UpdateRedPoint();
            UpdateEffect(vMsg);
            ShowExpProgress = true;
        }
    }

    /// <summary>
    /// Clears ShowSuccessEffect so the button effect plays for this manual request.
    /// </summary>
    public void OnLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowSuccessEffect = false;
        ConfirmLevelUp();
    }

    /// <summary>
    /// Stops auto mode first so switching rows does not chain requests for the new item.
    /// ShowAttrPanel sets the display and targets, then UpdateJieYuanData syncs the bar to stored
    /// values and stops any running animation.
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        OnStopAutoLevelUpBtnClick();
        int itemIndex = -1;
        if (int.TryParse(go.name, out itemIndex))
        {
            if (itemIndex < 0 || itemIndex >= m_UnitList.Count)
            {
                return;
            }
            if (m_LastIndex >= 0)
            {
                m_UnitList[m_LastIndex].SetClickState();
            }

            // For a preset selection the list scrolls 96 units per row; row 3 scrolls to 288. The
            // preset is then cleared so later clicks do not scroll.
            if (JieYuanData.LevelUpSelectComponent != -1)
            {
                UIManager.SetScrollViewOffset(m_ScrollView, itemIndex * 96, true, 0f);
                JieYuanData.LevelUpSelectComponent = -1;
            }

            m_UnitList[itemIndex].SetClickState();
            m_LastIndex = itemIndex;
            ShowAttrPanel(itemIndex);
            UpdateJieYuanData(itemIndex);
        }
    }

    /// <summary>
    /// Sends only the first request here; later ones come from UpdateExpBarEffect each time an
    /// animation completes.
    /// </summary>
    public void OnStartAutoLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bIsAuto = true;
        ShowSuccessEffect = true;

        m_LevelUpBtn.isEnabled = false;
        m_AutoLevelUpStartBtn.SetActive(false);
        m_AutoLevelUpStopBtn.SetActive(true);

        ConfirmLevelUp();
    }

    /// <summary>
    /// Re-enables the manual button without checking funds; ShowAttrPanel sets it again from its
    /// conditions on the next refresh.
    /// </summary>
    public void OnStopAutoLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bIsAuto = false;
        m_LevelUpBtn.isEnabled = true;
        m_AutoLevelUpStartBtn.SetActive(true);
        m_AutoLevelUpStopBtn.SetActive(false);
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIInfo.JieYuanLevelUp);
    }

    /// <summary>
    /// Sends just the component number. Nothing is sent without a selection or when the red-point
    /// check fails.
    /// </summary>
    private void ConfirmLevelUp()
    {
        if(!CanLevelUp())
        {
            return;
        }
        var fJieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(CurItem.Id);

        CG_JieYuanLevelUp_Ask vMsg = new CG_JieYuanLevelUp_Ask();
        vMsg.Component = fJieYuanBase.Component;

        NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Returns false when nothing is selected, as with an empty list.
    /// </summary>
    private bool CanLevelUp()
    {
        if(CurItem == null)
        {
            return false;
        }
        return JieYuanData.CheckLevelUpUnitRedPoint(CurItem.Id);
    }

    /// <summary>
    /// Needs a name of at least two characters. "ABC" becomes "A[00000000]ABC[-]B": the whole name
    /// inside a color tag, preceded by its first character and followed by its second.
    /// </summary>
    private string FormatString(string vName)
    {
        return string.Format("{0}[00000000]{1}[-]{2}", vName[0], vName, vName[1]);
    }
}
