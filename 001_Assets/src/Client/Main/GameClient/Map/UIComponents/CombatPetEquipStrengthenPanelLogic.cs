/*
 * Runs the war-pet equipment panel, which has a strengthen tab and a star-upgrade tab above a grid
 * that lists the items equipped on the player's war pets. Awake binds widgets by index from the
 * attribute list and registers the event handlers. It then builds and sorts the list and selects
 * an entry. Selecting an entry or switching tabs refills the matching detail panel from config
 * rows keyed by Component * 1000 + level. Button handlers send CG_StrengthenLevelUp requests. The
 * success event refreshes the data, plays effects and, in auto mode, sends the next strengthen
 * request. Update animates the experience bar from the old SkilledExp value to the new one, which
 * are kept in nOldExp and nNewExp.
 */
using System.Collections.Generic;
using Shark;
using System;
using UnityEngine;
using Games.Item;
using System.Text;

public class CombatPetEquipStrengthenPanelLogic : ComponentBase
{
    #region Inspector

    private UIGrid m_grid;
    /// <summary>
    /// Each child of this grid is one list entry. SetShowEquip names each child with its equipment
    /// Guid as text, and the selection and refresh code parses that name back to find the entry.
    /// </summary>
    private Transform m_gridTr;
    /// <summary>
    /// Template that UpdatePanel and UpdatePanelData clone under the grid when the list has more
    /// entries than the grid has children.
    /// </summary>
    private GameObject m_equipPrefab;
    private GameObject m_noEquipTip;

    private GameObject m_strengthenBtnList;
    private GameObject m_starUpgradeBtnList;

    private GameObject m_strengthenPanel;
    private GameObject m_starUpgradePanel;

    /// <summary>
    /// Item view at the top of the strengthen panel. SetStrengthenPanelInfo redraws it for the
    /// selected equipment.
    /// </summary>
    private CombatPetItemCtrl m_strengthenPanelShowEquipItem;
    private UIProgressBar m_strengthenProgressBar;

    private GameObject m_strengthenCurAttrPanel;

    private GameObject m_strengthenNextAttrPanel;

    private GameObject m_strengthenLevelPanel;

    private GameObject m_strengthenMaxLevel;

    private GameObject m_StarUpgradeLeftEquipItemRoot;

    private GameObject m_StarUpgradeRighttEquipItemRoot;

    /// <summary>
    /// The left view shows the selected equipment as it is now. The right view shows a copy of it
    /// built with StarLevel + 1, so the player can compare the two.
    /// </summary>
    private CombatPetItemCtrl m_StarUpgradeLeftEquipItem;

    private CombatPetItemCtrl m_StarUpgradeRighttEquipItem;

    private GameObject m_StarUpgradeMaxLevel;

    private UIItemCtrl m_StarUpgradeLeftCostItem;

    private UIItemCtrl m_StarUpgradeRightCostItem;

    private GameObject m_starUpgradeCostItemShow;

    /// <summary>
    /// The auto button and the cancel button are swapped in pairs: OnAutoStrengthenBtnClick hides
    /// the auto button and shows cancel, and OnCancleAutoLevelUp reverses that.
    /// </summary>
    private GameObject m_cancleAutoLevelUpBtnGo;

    private GameObject m_autoLevelUpBtnGo;

    private GameObject m_noEquipPanel;

    private GameObject m_strengthenBtnRoot;
    private GameObject m_starUpgradeBtnRoot;

    private GameObject m_strengthenEquipEffectRoot;

    private GameObject m_starUpgradeEquipEffectRoot;

    private GameObject m_strengthenRedPoint;
    private GameObject m_starUpgradeRedPoint;

    private GameObject m_expEffectRoot;

    /// <summary>
    /// Effect on the experience bar. SetStrengthenPanelInfo and UpdateExp keep it visible only
    /// while the bar value is above zero, and at max level it is forced on.
    /// </summary>
    private GameObject m_jinDuTiaoEffect;

    // 标题
    private UILabel m_panelTitle;
    // 显示强化后的装备数据Tips
    private UILabel m_panelTips;
    //进度条显示文本
    private UILabel m_progressBarShowNum;
    // 升级所需要炼化积分
    private UILabel m_strengthenCostMoney;

    /// <summary>
    /// These arrays are sized MaxAttrNum (3) and hold parallel description and value labels.
    /// InitInspector fills slots 0 to 2, and each attribute loop checks the row's AttrIdListLength
    /// before it touches a slot.
    /// </summary>
    private UILabel[] m_strengthenCurAttrDescList = new UILabel[MaxAttrNum];
    private UILabel[] m_strengthenCurAttrValueList = new UILabel[MaxAttrNum];
    private UILabel[] m_strengthenNextAttrDescList = new UILabel[MaxAttrNum];
    private UILabel[] m_strengthenNextAttrValueList = new UILabel[MaxAttrNum];

    private UILabel[] m_starUpgradeMaxAttrDescList = new UILabel[MaxAttrNum];
    private UILabel[] m_starUpgradeMaxAttrValueList = new UILabel[MaxAttrNum];
    private UILabel m_starUpgradeLeftCostItemNum;

    private UILabel m_starUpgradeRightCostItemNum;

    private UILabel m_strengthenCurLevel;

    private UILabel m_strengthenNextLevel;

    private UIButton m_levelUpBtn;

    private UIButton m_autoLevelUpBtn;

    private UIButton m_starUpGradeBtn;

    private UIScrollView m_equipListScrollView;

    /// <summary>
    /// Always points into m_showEquipList. After each data rebuild it is pointed again at the
    /// refreshed object with the same Guid, so the panels read current levels and not a stale copy.
    /// </summary>
    private SMDWarPetEquipData m_curSelectEquipData;//当前选中的

    /// <summary>
    /// Computed once in Awake. It is passed to UIItemCtrl.ChangeItem for both star-upgrade cost
    /// items.
    /// </summary>
    private int bitNum;//道具映射图ID

    /// <summary>
    /// True while auto strengthening runs. While it is set, each strengthen success sends another
    /// request, and the manual strengthen button stays disabled. OnCancleAutoLevelUp clears it.
    /// </summary>
    private bool bIsAuto;

    #endregion

    #region 

    /// <summary>
    /// -1 means nothing is selected. This value is sent as EquipGuid in both request types.
    /// OnShowEquipItemClick ignores a click on the entry that already holds this Guid.
    /// </summary>
    private long m_curSelectEquipGuid = -1;

    private int m_curPanelIndex = 1;//1强化 2升星

    /// <summary>
    /// m_showEquipList holds the entries in display order, sorted by SortEquipItem. m_equipedList
    /// holds the same items unsorted. Its Contains check decides the equipped flag shown on item
    /// views.
    /// </summary>
    private List<SMDWarPetEquipData> m_showEquipList = new List<SMDWarPetEquipData>();
    private List<SMDWarPetEquipData> m_equipedList = new List<SMDWarPetEquipData>();

    /// <summary>
    /// Every effect created here is tagged with this group name, so OnDestroy can remove them all
    /// in one call.
    /// </summary>
    private static string EFFECTGROUPNAME = "WarPetStrengthenPnaelEffect";

    /// <summary>
    /// Reads the player data pool on every access, so each use sees the current pet list and
    /// strengthen score.
    /// </summary>
    private WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }

    #endregion

    #region 生命周期

    #region  Only Call Once

    /// <summary>
    /// Binds widgets by position in the attribute lists, so the indexes must match the order of the
    /// prefab's lists. A reordered prefab would bind the wrong objects. Buttons 0 to 6 are close,
    /// strengthen tab, star tab, strengthen, auto strengthen, star upgrade and cancel auto.
    /// </summary>
    void InitInspector()
    {
        AttributeList uiAttr = GetAttrList();
        List<GameObject> goList = uiAttr.m_lstGameObj;
        List<UILabel> labelList = uiAttr.m_lstLabel;
        List<UIButton> btnList = uiAttr.m_lstUIButton;

        m_grid = goList[0].GetComponent<UIGrid>();
        m_gridTr = m_grid.transform;
        m_equipPrefab = goList[1];
        m_noEquipTip = goList[2];

        m_strengthenBtnList = goList[3];
        m_starUpgradeBtnList = goList[4];

        m_strengthenPanel = goList[5];
        m_starUpgradePanel = goList[6];

        m_strengthenPanelShowEquipItem = CheckAndAddComp<CombatPetItemCtrl>(goList[7]);
        m_strengthenProgressBar = goList[8].GetComponent<UIProgressBar>();

        m_strengthenCurAttrPanel = goList[9];

        m_strengthenNextAttrPanel = goList[10];

        m_strengthenLevelPanel = goList[11];

        m_strengthenMaxLevel = goList[12];

        m_StarUpgradeLeftEquipItemRoot = goList[13];

        m_StarUpgradeRighttEquipItemRoot = goList[14];

        m_StarUpgradeLeftEquipItem = CheckAndAddComp<CombatPetItemCtrl>(goList[15]);

        m_StarUpgradeRighttEquipItem = CheckAndAddComp<CombatPetItemCtrl>(goList[16]);

        m_StarUpgradeMaxLevel = goList[17];

        m_StarUpgradeLeftCostItem = CheckAndAddComp<UIItemCtrl>(goList[18]);

        m_StarUpgradeRightCostItem = CheckAndAddComp<UIItemCtrl>(goList[19]);

        m_starUpgradeCostItemShow = goList[20];

        m_cancleAutoLevelUpBtnGo = goList[21];

        m_autoLevelUpBtnGo = goList[22];

        m_noEquipPanel = goList[23];

        m_strengthenBtnRoot = goList[24];

        m_starUpgradeBtnRoot = goList[25];

        m_strengthenEquipEffectRoot = goList[26];

        m_starUpgradeEquipEffectRoot = goList[27];

        m_strengthenRedPoint = goList[28];

        m_starUpgradeRedPoint = goList[29];

        m_expEffectRoot = goList[30];

        m_equipListScrollView = goList[31].GetComponent<UIScrollView>();

        m_jinDuTiaoEffect = goList[32];


        m_panelTitle = labelList[0];
        m_panelTips = labelList[1];

        m_progressBarShowNum = labelList[2];

        m_strengthenCostMoney = labelList[3];

        m_strengthenCurAttrDescList[0] = labelList[4];
        m_strengthenCurAttrDescList[1] = labelList[5];
        m_strengthenCurAttrDescList[2] = labelList[6];
        m_strengthenCurAttrValueList[0] = labelList[7];
        m_strengthenCurAttrValueList[1] = labelList[8];
        m_strengthenCurAttrValueList[2] = labelList[9];

        m_strengthenNextAttrDescList[0] = labelList[10];
        m_strengthenNextAttrDescList[1] = labelList[11];
        m_strengthenNextAttrDescList[2] = labelList[12];
        m_strengthenNextAttrValueList[0] = labelList[13];
        m_strengthenNextAttrValueList[1] = labelList[14];
        m_strengthenNextAttrValueList[2] = labelList[15];

        m_starUpgradeMaxAttrDescList[0] = labelList[16];
        m_starUpgradeMaxAttrDescList[1] = labelList[17];
        m_starUpgradeMaxAttrDescList[2] = labelList[18];
        m_starUpgradeMaxAttrValueList[0] = labelList[19];
        m_starUpgradeMaxAttrValueList[1] = labelList[20];
        m_starUpgradeMaxAttrValueList[2] = labelList[21];
        m_starUpgradeLeftCostItemNum = labelList[22];

        m_starUpgradeRightCostItemNum = labelList[23];

        m_strengthenCurLevel = labelList[24];

        m_strengthenNextLevel = labelList[25];


        // Buttons 0, 1, 2 and 6 are only given click handlers. Buttons 3, 4 and 5 are also stored,
        // because their isEnabled state changes with the selection and the score.
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnStrengthenListSelectBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnStarUpgradeListSelectBtnClick));

        m_levelUpBtn = btnList[3];
        m_levelUpBtn.onClick.Add(new EventDelegate(OnStrengthenBtnClick));

        m_autoLevelUpBtn = btnList[4];
        m_autoLevelUpBtn.onClick.Add(new EventDelegate(OnAutoStrengthenBtnClick));

        m_starUpGradeBtn = btnList[5];
        m_starUpGradeBtn.onClick.Add(new EventDelegate(OnStarUpgradeBtnClick));

        btnList[6].onClick.Add(new EventDelegate(OnAutoStrengthenCancleBtnClick));
    }

    /// <summary>
    /// InitInspector must run first, because every later step reads the bound widgets. OnEnable is
    /// called here so the event handlers are registered before the first list build. bitNum is set
    /// before any cost item can be drawn.
    /// </summary>
    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(13002);
        InitInspector();
        OnEnable();
        InitPanel();
        CheckRedPoint();
        CreateUpdateTimer();
    }

    public override void OnEnable()
    {
        // The success event carries the action type (1 strengthen, 2 star upgrade) and whether the
        // strengthen level rose. OnDisable removes each of these three registrations with the same
        // signature.
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_CombatPetEquipStrengthenOrStarUpgradeSuccess, OnStrengthenOrStarUpgradeSucess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenComatPetStarUpgradePanel, OnOpenStarUpgradePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RedPoint_WarPetTab, CheckRedPoint);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_CombatPetEquipStrengthenOrStarUpgradeSuccess, OnStrengthenOrStarUpgradeSucess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenComatPetStarUpgradePanel, OnOpenStarUpgradePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RedPoint_WarPetTab, CheckRedPoint);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removes every effect in this panel's group. If auto strengthening is running, it is
        // cancelled, which resets the buttons and makes Update snap the bar.
        EffectManager.Instance.RemoveByGroupName(EFFECTGROUPNAME);
        if (bIsAuto)
        {
            IsOnclickCancleBtn = true;
            OnCancleAutoLevelUp();
        }
    }

    /// <summary>
    /// Switches to the star tab when another part of the game raises the open event. It returns at
    /// once if the star tab is already showing. The final UpdatePanelData redraws every list entry,
    /// because SetShowEquip picks its level label and red point rule from m_curPanelIndex.
    /// </summary>
    private void OnOpenStarUpgradePanel()
    {
        if (m_curPanelIndex == 2)
            return;
        m_curPanelIndex = 2;
        m_panelTitle.text = StrDictionary.GetClientDictionaryString(30010022);
        SetSelectBtnState(m_strengthenBtnList, false);
        SetSelectBtnState(m_starUpgradeBtnList, true);
        if (m_curSelectEquipData == null)
        {
            m_noEquipPanel.SetActive(true);
            m_panelTips.gameObject.SetActive(false);
            m_strengthenPanel.SetActive(false);
            m_starUpgradePanel.SetActive(false);
        }
        else
        {
            m_noEquipPanel.SetActive(false);
            m_panelTips.gameObject.SetActive(true);
            m_strengthenPanel.SetActive(false);
            m_starUpgradePanel.SetActive(true);
            SetStarUpgradePanelInfo();
        }
        UpdatePanelData();
    }

    /// <summary>
    /// Collects the equipped lists of every war pet into m_equipedList, copies and sorts them for
    /// display, and shows the empty tip when nothing is equipped. UpdatePanel then builds the grid
    /// and makes the first selection.
    /// </summary>
    private void InitPanel()
    {
        m_panelTips.text = StrDictionary.GetClientDictionaryString(30010024);
        m_showEquipList.Clear();
        m_equipedList.Clear();
        for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
        {
            m_equipedList.AddRange(WarPetData.WarPetList[i].EquipedList);
        }
        m_showEquipList.AddRange(m_equipedList);
        m_showEquipList.Sort(SortEquipItem);
        m_noEquipTip.SetActive(m_showEquipList.Count <= 0);
        UpdatePanel();
    }

    #endregion

    /// <summary>
    /// Writes m_showEquipList into the grid, selects an entry, and sets the title, tab buttons and
    /// detail panels for the current tab.
    /// </summary>
    private void UpdatePanel()
    {
        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            // Existing children are reused by position. A new child is cloned only when index i
            // has no child yet.
            if (i > m_gridTr.childCount - 1)
            {
                var equipObj = GameObject.Instantiate(m_equipPrefab, m_gridTr);
                SetShowEquip(equipObj, m_showEquipList[i]);
            }
            else
            {
                SetShowEquip(m_gridTr.GetChild(i).gameObject, m_showEquipList[i]);
            }
        }
        m_grid.Reposition();

        
        bool b = m_showEquipList.Count > 0;
        if (b)
        {
            // A positive Guid stored in the player data pool asks for that entry to be selected.
            // The grid children are searched by their Guid names.
            if (GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectEquipGuid > 0)
            {
                int count = 0;
                long v;
                for (int i = 0; i < m_gridTr.childCount; ++i)
                {
                    if (long.TryParse(m_gridTr.GetChild(i).name, out v))
                    {
                        if (v == GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectEquipGuid)
                        {
                            count = i;
                            break;
                        }
                    }
                }
                // If no child name matches, count stays 0 and the first entry is selected.
                // MoveScroll takes the 1-based position. The stored Guid is reset to -1 so the
                // request is used only once.
                OnShowEquipItemClick(m_gridTr.GetChild(count).gameObject);
                MoveScroll(count + 1);
                GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectEquipGuid = -1;
            }
            else
            {
                // On the first build m_canplayListItemSound is still false, so this automatic
                // selection plays no sound.
                OnShowEquipItemClick(m_gridTr.GetChild(0).gameObject);
            }
            m_noEquipPanel.SetActive(false);
        }
        else
        {
            m_noEquipPanel.SetActive(true);
            m_panelTips.gameObject.SetActive(false);
        }



        // When the list is empty, b is false, so the detail panels are left as they are and only
        // the no-equip panel is shown for either tab.
        if (m_curPanelIndex == 1)//强化
        {
            m_panelTitle.text = StrDictionary.GetClientDictionaryString(30010003);
            SetSelectBtnState(m_strengthenBtnList, true);
            SetSelectBtnState(m_starUpgradeBtnList, false);
            if (b)
            {
                m_strengthenPanel.SetActive(true);
                m_starUpgradePanel.SetActive(false);
                m_panelTips.gameObject.SetActive(false);
            }
        }
        else if (m_curPanelIndex == 2)//升星
        {
            m_panelTitle.text = StrDictionary.GetClientDictionaryString(30010022);
            SetSelectBtnState(m_strengthenBtnList, false);
            SetSelectBtnState(m_starUpgradeBtnList, true);
            if (b)
            {
                m_strengthenPanel.SetActive(false);
                m_starUpgradePanel.SetActive(true);
                m_panelTips.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Height of one list entry, used by MoveScroll to turn an entry position into a scroll
    /// distance.
    /// </summary>
    readonly int m_tagHight = 102;
    /// <summary>
    /// Scrolls the list so the entry at the given 1-based position can be seen. Positions below 5
    /// need no scroll. Example: at position 10 the target depth is 10 * 102 = 1020. If the view
    /// height minus the clip offset is less than that, TagPos becomes the view height minus 1020.
    /// The clip offset and the scroll view's position are then both moved by TagPos.
    /// </summary>
    private void MoveScroll(int index)
    {
        if (index < 5)
        {
            return;
        }
        if (m_equipListScrollView.GetComponent<UIPanel>() != null)
        {
            if (m_equipListScrollView.GetComponent<UIPanel>().GetViewSize().y -
                m_equipListScrollView.GetComponent<UIPanel>().clipOffset.y < index * m_tagHight)
            {
                TagPos = m_equipListScrollView.GetComponent<UIPanel>().GetViewSize().y - index * m_tagHight;
            }
            m_equipListScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, TagPos);
            m_equipListScrollView.transform.localPosition = (Vector2)new Vector2(-415, -TagPos - 7);
        }
    }

    /// <summary>
    /// Refreshes the data after a success without re-sorting, so entries do not jump while the
    /// player keeps strengthening. Each shown entry is replaced by the refreshed object with the
    /// same Guid, and the selected entry is pointed at its new object again.
    /// </summary>
    private void UpdatePanelAfterSuccess()
    {
        m_equipedList.Clear();
        for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
        {
            m_equipedList.AddRange(WarPetData.WarPetList[i].EquipedList);
        }
        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            for (int j = 0; j <m_equipedList.Count; ++j)
            {
                if (m_showEquipList[i].Guid == m_equipedList[j].Guid)
                {
                    m_showEquipList[i] = m_equipedList[j];
                    break;
                }
            }
        }
        m_noEquipTip.SetActive(m_showEquipList.Count <= 0);
        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            if (m_showEquipList[i].Guid == m_curSelectEquipData.Guid)
            {
                m_curSelectEquipData = m_showEquipList[i];
                break;
            }
        }
        // Grid children are matched by Guid name instead of by index, because the list order here
        // is the old one and not re-derived.
        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            for (int j = 0; j < m_gridTr.childCount; ++j)
            {
                if (m_gridTr.GetChild(j).name.Equals(m_showEquipList[i].Guid.ToString()))
                {
                    SetShowEquip(m_gridTr.GetChild(j).gameObject, m_showEquipList[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds both lists from the pets, sorts them again and rewrites the grid by index. The tab
    /// switch handlers use it so entries redraw in the new tab's form. Unlike UpdatePanel, it does
    /// not change the selection.
    /// </summary>
    private void UpdatePanelData()
    {
        m_showEquipList.Clear();
        m_equipedList.Clear();
        for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
        {
            m_equipedList.AddRange(WarPetData.WarPetList[i].EquipedList);
        }
        m_showEquipList.AddRange(m_equipedList);
        m_showEquipList.Sort(SortEquipItem);

        m_noEquipTip.SetActive(m_showEquipList.Count <= 0);

        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            if (m_showEquipList[i].Guid == m_curSelectEquipData.Guid)
            {
                m_curSelectEquipData = m_showEquipList[i];
                break;
            }
        }


        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            if (i > m_gridTr.childCount - 1)
            {
                var equipObj = GameObject.Instantiate(m_equipPrefab, m_gridTr);
                SetShowEquip(equipObj, m_showEquipList[i]);
            }
            else
            {
                SetShowEquip(m_gridTr.GetChild(i).gameObject, m_showEquipList[i]);
            }
        }
        m_grid.Reposition();
    }

    private void SetShowEquip(GameObject go, SMDWarPetEquipData equipData)
    {
        // The Guid name is the key that OnShowEquipItemClick and the refresh code parse or compare
        // to find this entry.
        go.name = equipData.Guid.ToString();
        //设置名字
        var child = go.transform.Find("Name");
        if (child != null)
        {
            child.GetComponent<UILabel>().text = FB_WarPetEquipProvider.Instance.GetDataById(equipData.TabId).Name;
        }

        //设置等级
        child = go.transform.Find("Level");
        if (child != null)
        {
            if (m_curPanelIndex == 1)//是强化列表
            {
                if (!child.gameObject.activeSelf)
                {
                    child.gameObject.SetActive(true);
                }
                // Strengthen tab: a fixed prefix string followed by the raw StrengthenLevel
                // number.
                child.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(30010020) + equipData.StrengthenLevel;
            }
            else//不是强化列表
            {
                int nIdIndex = -1;
                int nStarDescId = -1;
                int nStarLevelLeft = -1;
                // Star tab: the label is two dictionary strings. The first is chosen by band: star
                // levels 1 to 3, 4 to 6, and 7 or more. The second is chosen by the position
                // within the band. Example: StarLevel 7 is above 6, and 7 % 3 = 1, which gives
                // 30010042 plus 30008182.
                if (equipData.StarLevel > 6)
                {
                    nIdIndex = 30010042;
                }
                else if (equipData.StarLevel > 3)
                {
                    nIdIndex = 30010041;
                }
                else
                {
                    nIdIndex = 30010040;
                }
                // Multiples of 3 count as the last step of their band, not as 0. StarLevel 6 gives
                // 3 and string 30008184. Only StarLevel 0 gives 0, and then the label is hidden.
                if (equipData.StarLevel % 3 == 0)
                {
                    if (equipData.StarLevel / 3 > 0)
                    {
                        nStarLevelLeft = 3;
                    }
                    else
                    {
                        nStarLevelLeft = 0;
                    }
                }
                else
                {
                    nStarLevelLeft = equipData.StarLevel % 3;
                }
                switch (nStarLevelLeft)
                {
                    case 0:
                        break;
                    case 1:
                        nStarDescId = 30008182;
                        break;
                    case 2:
                        nStarDescId = 30008183;
                        break;
                    case 3:
                        nStarDescId = 30008184;
                        break;
                }
                if (nStarLevelLeft == 0)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                    child.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(nIdIndex) + StrDictionary.GetClientDictionaryString(nStarDescId);
                }
            }
        }

        //设置图标
        child = go.transform.Find("ItemRoot/Item");
        if (child != null)
        {
            var itemCtrl = CheckAndAddComp<CombatPetItemCtrl>(child.gameObject);
            itemCtrl.SetItem(equipData, -1, -1, null);
            itemCtrl.IsShowBtn(false);
            itemCtrl.IsEquiped(m_equipedList.Contains(equipData));
        }

        //设置红点
        child = go.transform.Find("RedPoint");
        if (child != null)
        {
            if (m_curPanelIndex == 1)
            {
                // The red point shows when a next-level row exists and the shared strengthen score
                // covers its CostExp. Example: Component 2 at StrengthenLevel 4 looks up row 2005.
                FB_WarPetEquipLevelUp vData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)equipData.Component * 1000 + equipData.StrengthenLevel + 1);
                if (vData == null)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(WarPetData.EquipStrengthenScore >= vData.CostExp);
                }
            }
            else
            {
                // Star red point: next star row at Component * 1000 + StarLevel + 1. It shows only
                // if the bag holds enough of every cost item and StarLevel is still below the
                // config MaxStar.
                FB_WarPetEquipStarLevelUp vStarData = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById((int)(equipData.Component * 1000 + equipData.StarLevel + 1));
                if (vStarData == null)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    bool canStarUp = false;
                    int bagHadCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vStarData.GetCostItemIdList(0));
                    FB_WarPetEquip dataById = FB_WarPetEquipProvider.Instance.GetDataById(equipData.TabId);
                    // A negative second cost item id means the step costs only the first item.
                    if (vStarData.GetCostItemIdList(1) < 0)
                    {
                        if (bagHadCount >= vStarData.GetCostItemNumList(0)&&
                            equipData.StarLevel < dataById.MaxStar)
                        {
                            canStarUp = true;
                        }
                    }
                    else
                    {
                        int bagHadCount1 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vStarData.GetCostItemIdList(1));
                        if (bagHadCount >= vStarData.GetCostItemNumList(0)
                         && bagHadCount1 >= vStarData.GetCostItemNumList(1)
                         && equipData.StarLevel < dataById.MaxStar)
                        {
                            canStarUp = true;
                        }
                    }
                    child.gameObject.SetActive(canStarUp);
                }
            }
        }
        
        // Assigning with = replaces any earlier handler, so repeated refreshes of the same child
        // do not stack click handlers.
        UIEventListener.Get(go).onClick = OnShowEquipItemClick;
    }

    /// <summary>
    /// Clears the highlight on every grid child. OnShowEquipItemClick then highlights the one that
    /// was clicked.
    /// </summary>
    private void SetAllShowEquipUnSelect()
    {
        for (int i = 0; i < m_gridTr.childCount; ++i)
        {
            SetShowEquipSelectState(m_gridTr.GetChild(i), false);
        }
    }

    /// <summary>
    /// Toggles the Select and UnSelect child objects and recolours the Name and Level labels. Each
    /// part is skipped if the entry prefab does not have it.
    /// </summary>
    private void SetShowEquipSelectState(Transform go, bool isSelect)
    {
        var child = go.Find("Button/UnSelect");
        if (child != null)
        {
            child.gameObject.SetActive(!isSelect);
        }
        child = go.Find("Button/Select");
        if (child != null)
        {
            child.gameObject.SetActive(isSelect);
        }
        child = go.Find("Name");
        if (child != null)
        {
            // Selected entries use a dark text colour. Unselected entries use light colours, with
            // a different one for the name and the level.
            child.GetComponent<UILabel>().color = isSelect ? Utils.GetColorByString("2D303C") : Utils.GetColorByString("DCE3EC");
        }
        child = go.Find("Level");
        if (child != null)
        {
            child.GetComponent<UILabel>().color = isSelect ? Utils.GetColorByString("2D303C") : Utils.GetColorByString("53C7FF");
        }
    }

    /// <summary>
    /// Shows the active or the inactive look of a tab button. This is used for the strengthen and
    /// star tab lists.
    /// </summary>
    private void SetSelectBtnState(GameObject go, bool isSelect)
    {
        var child = go.transform.Find("InactiveBtn");
        if (child != null)
        {
            child.gameObject.SetActive(!isSelect);
        }
        child = go.transform.Find("ActivityBtn");
        if (child != null)
        {
            child.gameObject.SetActive(isSelect);
        }
    }

    /// <summary>
    /// Redraws the strengthen panel for the selected equipment. The next-level row decides between
    /// the normal layout and the max-level layout. isSetExpBar false leaves the bar to Update's
    /// animation.
    /// </summary>
    private void SetStrengthenPanelInfo(bool isSetExpBar = true)
    {
        if (m_curSelectEquipData == null)
        {
            return;
        }
        m_strengthenPanelShowEquipItem.SetItem(m_curSelectEquipData, -1, -1, null);
        m_strengthenPanelShowEquipItem.IsShowBtn(false);
        m_strengthenPanelShowEquipItem.IsEquiped(m_equipedList.Contains(m_curSelectEquipData));

        bool canLevelUp = false;
        bool hasNextLevelData = false;
        // The next-level row key is Component * 1000 + StrengthenLevel + 1. Example: Component 3
        // at level 0 reads row 3001. A null row means max level.
        FB_WarPetEquipLevelUp nextLevelData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StrengthenLevel + 1);
        if (nextLevelData != null)//没有满级
        {
            hasNextLevelData = true;
            canLevelUp = WarPetData.EquipStrengthenScore >= nextLevelData.CostExp;

            // Not at max level: the current attributes go back to the origin, and the next-level
            // column, level labels, cost and strengthen buttons are shown.
            m_strengthenCurAttrPanel.transform.localPosition = Vector3.zero;
            m_strengthenNextAttrPanel.SetActive(true);
            m_strengthenMaxLevel.SetActive(false);
            m_strengthenLevelPanel.SetActive(true);
            m_strengthenCostMoney.transform.parent.gameObject.SetActive(true);

            StringBuilder sb = MyStrBuilder.Get();
            // The NGUI colour tag turns the owned score red when it is below the cost. Example:
            // score 500 and cost 800 give "[FF5D6B]500[FFEAC5]/800".
            sb.Append(WarPetData.EquipStrengthenScore < nextLevelData.CostExp ? "[FF5D6B]" : "[FFEAC5]");
            sb.Append(Utils.GetBigValueString(WarPetData.EquipStrengthenScore));
            sb.Append("[FFEAC5]/");
            sb.Append(nextLevelData.CostExp);
            string labelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_strengthenCostMoney.text = labelText;
            m_strengthenBtnRoot.SetActive(true);
          
            sb = MyStrBuilder.Get();
            sb.Append("+");
            sb.Append(m_curSelectEquipData.StrengthenLevel);
            labelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_strengthenCurLevel.text = labelText;

            sb = MyStrBuilder.Get();
            sb.Append("+");
            sb.Append(m_curSelectEquipData.StrengthenLevel + 1);
            labelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_strengthenNextLevel.text = labelText;

            // Sets nOldExp equal to nNewExp so Update has no difference to animate, and snaps the
            // bar to SkilledExp / LevelUpExp. Example: 30 / 100 gives 0.3.
            if (isSetExpBar)
            {
                nOldExp = m_curSelectEquipData.SkilledExp;
                nNewExp = m_curSelectEquipData.SkilledExp;
                m_strengthenProgressBar.Set(m_curSelectEquipData.SkilledExp / (float)nextLevelData.LevelUpExp, true);
                m_jinDuTiaoEffect.SetActive(m_strengthenProgressBar.value > 0);

            }
            m_progressBarShowNum.gameObject.SetActive(true);
            sb = MyStrBuilder.Get();
            sb.Append(m_curSelectEquipData.SkilledExp);
            sb.Append("/");
            sb.Append(nextLevelData.LevelUpExp);
            labelText = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_progressBarShowNum.text = labelText;

            // Fills at most three next-level attribute slots from the row. A negative id or value
            // hides that description label, and slots past AttrIdListLength are not touched.
            for (int i = 0; i < m_strengthenNextAttrDescList.Length; ++i)
            {
                if (i < nextLevelData.AttrIdListLength)
                {
                    int attrId = nextLevelData.GetAttrIdList(i);
                    int value = nextLevelData.GetAttrValList(i);
                    if (attrId < 0 || value < 0)
                    {
                        m_strengthenNextAttrDescList[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        m_strengthenNextAttrDescList[i].gameObject.SetActive(true);
                        m_strengthenNextAttrDescList[i].text = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(attrId));
                        m_strengthenNextAttrValueList[i].text = UIManager.GetAttrValueTxt(value, (EPropertyType)attrId);
                    }
                }
            }
        }
        else//满级
        {
            hasNextLevelData = false;

            // Max level: the current attribute column moves right to x 222 to take the place of
            // the hidden next column. The bar is shown full with no number, and the strengthen
            // buttons are hidden.
            m_strengthenCurAttrPanel.transform.localPosition = new Vector3(222, 0, 0);
            m_strengthenNextAttrPanel.SetActive(false);
            m_strengthenMaxLevel.SetActive(true);
            m_strengthenLevelPanel.SetActive(false);
            m_strengthenCostMoney.transform.parent.gameObject.SetActive(false);
            m_strengthenProgressBar.Set(1, true);
            if (!m_jinDuTiaoEffect.activeSelf)
            {
                m_jinDuTiaoEffect.SetActive(true);
            }
            m_progressBarShowNum.gameObject.SetActive(false);
            m_strengthenBtnRoot.SetActive(false);
        }


        // Above level 0, the current attributes come from the row for the current level itself,
        // Component * 1000 + StrengthenLevel.
        if (m_curSelectEquipData.StrengthenLevel > 0)
        {
            FB_WarPetEquipLevelUp curLevelData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StrengthenLevel);
            if (curLevelData != null)
            {
                for (int i = 0; i < m_strengthenCurAttrDescList.Length; ++i)
                {
                    if (i < curLevelData.AttrIdListLength)
                    {
                        int attrId = curLevelData.GetAttrIdList(i);
                        int value = curLevelData.GetAttrValList(i);
                        if (attrId < 0 || value < 0)
                        {
                            m_strengthenCurAttrDescList[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            m_strengthenCurAttrDescList[i].gameObject.SetActive(true);
                            m_strengthenCurAttrDescList[i].text = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(attrId));
                            m_strengthenCurAttrValueList[i].text = UIManager.GetAttrValueTxt(value, (EPropertyType)attrId);
                        }
                    }
                }
            }
        }
        else//等级是0
        {
            // At level 0 there is no current row. The attribute ids are taken from the next-level
            // row and each value is shown as 0.
            for (int i = 0; i < m_strengthenCurAttrDescList.Length; ++i)
            {
                if (i < nextLevelData.AttrIdListLength)
                {
                    int attrId = nextLevelData.GetAttrIdList(i);
                    int value = 0;
                    if (attrId < 0 || value < 0)
                    {
                        m_strengthenCurAttrDescList[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        m_strengthenCurAttrDescList[i].gameObject.SetActive(true);
                        m_strengthenCurAttrDescList[i].text = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(attrId));
                        m_strengthenCurAttrValueList[i].text = UIManager.GetAttrValueTxt(value, (EPropertyType)attrId);
                    }
                }
            }
        }

        // The manual button stays disabled while auto runs. The auto button follows the same score
        // and next-level rule in both cases.
        if (!bIsAuto)
        {
            m_levelUpBtn.isEnabled = canLevelUp && hasNextLevelData;
        }
        else
        {
            m_levelUpBtn.isEnabled = false;
        }
        m_autoLevelUpBtn.isEnabled = canLevelUp && hasNextLevelData;
    }

    /// <summary>
    /// Redraws the star panel. If a next-star row exists, it shows the current item, a +1 star
    /// preview and the costs. Otherwise it shows the max-star attributes.
    /// </summary>
    private void SetStarUpgradePanelInfo()
    {
        if (m_curSelectEquipData == null)
        {
            return;
        }
        m_StarUpgradeLeftEquipItem.SetItem(m_curSelectEquipData, -1, -1, null);
        m_StarUpgradeLeftEquipItem.IsShowBtn(false);
        m_StarUpgradeLeftEquipItem.IsEquiped(m_equipedList.Contains(m_curSelectEquipData));
        // A new SMDWarPetEquipData holding the selected item's values with StarLevel + 1. Only the
        // right preview view draws it.
        SMDWarPetEquipData bagEquip = new SMDWarPetEquipData();
        bagEquip.Component = m_curSelectEquipData.Component;
        bagEquip.TabId = m_curSelectEquipData.TabId;
        bagEquip.StrengthenLevel = m_curSelectEquipData.StrengthenLevel;
        bagEquip.Guid = m_curSelectEquipData.Guid;
        bagEquip.SkilledExp = m_curSelectEquipData.SkilledExp;
        bagEquip.StarLevel = m_curSelectEquipData.StarLevel + 1;
        m_StarUpgradeRighttEquipItem.SetItem(bagEquip, -1, -1, null);
        m_StarUpgradeRighttEquipItem.IsShowBtn(false);
        m_StarUpgradeRighttEquipItem.IsEquiped(m_equipedList.Contains(m_curSelectEquipData));
        // The next star row key is Component * 1000 + StarLevel + 1. Example: Component 3 at
        // StarLevel 5 reads row 3006. A null row means max star.
        var nextStarData = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById((int)(m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StarLevel + 1));
        if (nextStarData != null)
        {
            m_StarUpgradeMaxLevel.SetActive(false);
            m_StarUpgradeLeftEquipItemRoot.transform.localPosition = new Vector3(-168, 0, 0);
            m_StarUpgradeRighttEquipItemRoot.SetActive(true);
            m_starUpgradeCostItemShow.SetActive(true);
            m_starUpgradeBtnRoot.SetActive(true);

            bool canUpgrade = true;
            CItem costItem1 = new CItem();
            costItem1.ItemId = nextStarData.GetCostItemIdList(0);
            int bagHadCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextStarData.GetCostItemIdList(0));
            costItem1.ItemCount = bagHadCount;
            m_StarUpgradeLeftCostItem.ChangeItem(costItem1, bitNum);
            m_StarUpgradeLeftCostItem.SetBtnOnClickNoneBtn();
            // Red count text when the bag holds fewer than needed. Each shortfall clears
            // canUpgrade, which then drives the upgrade button.
            if (bagHadCount < nextStarData.GetCostItemNumList(0))
            {
                canUpgrade = false;
                m_starUpgradeLeftCostItemNum.text = $@"[ff5d6bff]{bagHadCount}[-][5fffb9ff]/{nextStarData.GetCostItemNumList(0)}[-]";
            }
            else
            {
                m_starUpgradeLeftCostItemNum.text = $@"[5fffb9ff]{bagHadCount}[-][5fffb9ff]/{nextStarData.GetCostItemNumList(0)}[-]";
            }

            CItem costItem2 = new CItem();
            costItem2.ItemId = nextStarData.GetCostItemIdList(1);
            int bagHadCount1 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextStarData.GetCostItemIdList(1));
            costItem2.ItemCount = bagHadCount1;
            // With no second cost item, a null item is passed and the slot is locked. Its count
            // label is hidden, so the check below is skipped and this item cannot block the
            // upgrade.
            if (nextStarData.GetCostItemIdList(1) < 0)
            {
                costItem2 = null;
            }
            m_StarUpgradeRightCostItem.ChangeItem(costItem2, bitNum);
            m_StarUpgradeRightCostItem.SetBtnOnClickNoneBtn();
            if (nextStarData.GetCostItemIdList(1) < 0)
            {
                m_StarUpgradeRightCostItem.SetLock(true);
                m_starUpgradeRightCostItemNum.gameObject.SetActive(false);

            }
            else
            {
                m_StarUpgradeRightCostItem.SetLock(false);
                m_starUpgradeRightCostItemNum.gameObject.SetActive(true);
            }

            if (m_starUpgradeRightCostItemNum.gameObject.activeSelf)
            {
                if (bagHadCount1 < nextStarData.GetCostItemNumList(1))
                {
                    canUpgrade = false;
                    m_starUpgradeRightCostItemNum.text = $@"[ff5d6bff]{bagHadCount1}[-][5fffb9ff]/{nextStarData.GetCostItemNumList(1)}[-]";
                }
                else
                {
                    m_starUpgradeRightCostItemNum.text = $@"[5fffb9ff]{bagHadCount1}[-][5fffb9ff]/{nextStarData.GetCostItemNumList(1)}[-]";
                }
            }

            m_starUpGradeBtn.isEnabled = canUpgrade;
        }
        else
        {
            // At max star the row for the current StarLevel supplies the attributes. The left item
            // moves to the centre, and the preview, the costs and the button are hidden.
            var curStarData = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById((int)m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StarLevel);
            if (curStarData != null)
            {
                for (int i = 0; i < m_starUpgradeMaxAttrDescList.Length; ++i)
                {
                    if (i < curStarData.AttrIdListLength)
                    {
                        int attrId = curStarData.GetAttrIdList(i);
                        int value = curStarData.GetAttrValList(i);
                        if (attrId < 0 || value < 0)
                        {
                            m_starUpgradeMaxAttrDescList[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            m_starUpgradeMaxAttrDescList[i].gameObject.SetActive(true);
                            m_starUpgradeMaxAttrDescList[i].text = UITool.FormatAttrStr(StrDictionary.GetClientDictionaryString(attrId));
                            m_starUpgradeMaxAttrValueList[i].text = UIManager.GetAttrValueTxt(value, (EPropertyType)attrId);
                        }
                    }
                }
            }
            m_StarUpgradeMaxLevel.SetActive(true);
            m_StarUpgradeLeftEquipItemRoot.transform.localPosition = Vector3.zero;
            m_StarUpgradeRighttEquipItemRoot.SetActive(false);
            m_starUpgradeCostItemShow.SetActive(false);
            m_starUpgradeBtnRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Handles the server's success event. It refreshes the data first, so the redraws and the auto
    /// chain below see the new levels and the new score.
    /// </summary>
    private void OnStrengthenOrStarUpgradeSucess(int type, bool isLevelUp)
    {
        UpdatePanelAfterSuccess();
        switch (type)
        {
            case 1://强化
                // false keeps the bar where it was. Setting nNewExp to the new SkilledExp then
                // makes Update animate from the old value to the new one.
                SetStrengthenPanelInfo(false);
                nNewExp = m_curSelectEquipData.SkilledExp;
                // A level gain plays the level-up and bar effects with their two sounds. A plain
                // experience gain plays a smaller effect and one sound.
                if (isLevelUp)
                {
                    EffectManager.Instance.CreateEffect(
                        "WSUIeffect/WS_UI_QHCG_01_tip"
                        , m_strengthenEquipEffectRoot
                        , groupName: EFFECTGROUPNAME
                        , sorting: 1200);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22036, 1);
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_03_tip",
                        m_expEffectRoot,
                        groupName: EFFECTGROUPNAME,
                        sorting: 1000);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22035, 1);
                }
                else
                {
                    EffectManager.Instance.CreateEffect(
                        "WSUIeffect/WS_UI_QHCG_02_tip"
                        , m_strengthenEquipEffectRoot
                        , groupName: EFFECTGROUPNAME
                        , sorting: 700);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22035, 1);
                }
                break;
            case 2://升星
                SetStarUpgradePanelInfo();
                EffectManager.Instance.CreateEffect(
                    "WSUIeffect/WS_UI_ZCshengxing_01"
                    , m_starUpgradeEquipEffectRoot
                    , groupName: EFFECTGROUPNAME
                    , sorting: 1500);
                EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip",
                    m_StarUpgradeLeftCostItem.gameObject,
                    groupName: EFFECTGROUPNAME,
                    sorting: 1000);
                GameManager.gameManager.SoundManager.PlaySoundEffect(21027, 1);
                // After the refresh, StarLevel is already raised, so this key reads the row that
                // was just paid. A second cost effect plays only if that row had a second cost
                // item.
                FB_WarPetEquipStarLevelUp vData = FB_WarPetEquipStarLevelUpProvider.Instance.GetDataById((int)(m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StarLevel));
                if (vData != null && vData.GetCostItemIdList(1) > 0)
                {
                    EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip",
                        m_StarUpgradeRightCostItem.gameObject,
                        groupName: EFFECTGROUPNAME,
                        sorting: 1000);
                }
                break;
        }
        // Auto mode chains the next request from each success. ConfirmLevelUp ends the chain when
        // CanLevelUp fails.
        if (bIsAuto)
        {
            ConfirmLevelUp();
        }
    }

    /// <summary>
    /// Selects the entry whose Guid is parsed from the clicked object's name. Clicking the entry
    /// that is already selected does nothing.
    /// </summary>
    private void OnShowEquipItemClick(GameObject go)
    {
        long guid = -1;
        if (!long.TryParse(go.name, out guid))
        {
            return;
        }
        if (m_curSelectEquipGuid == guid)
        {
            return;
        }

        m_curSelectEquipGuid = guid;

        // Changing the selection stops auto strengthening, so requests never switch to a different
        // item partway through.
        if (bIsAuto)
        {
            IsOnclickCancleBtn = true;
            OnCancleAutoLevelUp();
        }

        // The first call, from the automatic selection in UpdatePanel, only arms the flag. Every
        // later selection plays the click sound.
        if (m_canplayListItemSound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        }
        else
        {
            m_canplayListItemSound = true;
        }

        for (int i = 0; i < m_showEquipList.Count; ++i)
        {
            if (m_showEquipList[i].Guid == guid)
            {
                m_curSelectEquipData = m_showEquipList[i];
                break;
            }
        }
        SetAllShowEquipUnSelect();
        SetShowEquipSelectState(go.transform, true);
        if (m_curPanelIndex == 1)//强化
        {
            SetStrengthenPanelInfo();
        }
        else if (m_curPanelIndex == 2)//升星
        {
            SetStarUpgradePanelInfo();
        }
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        UIManager.CloseUI(602);
    }

    /// <summary>
    /// Switches to the strengthen tab, fills its panel if something is selected, and redraws the
    /// list in strengthen form.
    /// </summary>
    private void OnStrengthenListSelectBtnClick()
    {
        if (m_curPanelIndex == 1)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        m_curPanelIndex = 1;
        m_panelTitle.text = StrDictionary.GetClientDictionaryString(30010003);
        SetSelectBtnState(m_strengthenBtnList, true);
        SetSelectBtnState(m_starUpgradeBtnList, false);
        if (m_curSelectEquipData == null)
        {
            m_noEquipPanel.SetActive(true);
            m_strengthenPanel.SetActive(false);
            m_starUpgradePanel.SetActive(false);
        }
        else
        {
            m_noEquipPanel.SetActive(false);
            m_strengthenPanel.SetActive(true);
            m_starUpgradePanel.SetActive(false);
            SetStrengthenPanelInfo();
        }
        m_panelTips.gameObject.SetActive(false);
        UpdatePanelData();
    }

    /// <summary>
    /// Switches to the star tab. Auto strengthening is cancelled before the tab changes, and then
    /// the list is redrawn in star form.
    /// </summary>
    private void OnStarUpgradeListSelectBtnClick()
    {
        if (m_curPanelIndex == 2)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        if (bIsAuto)
        {
            IsOnclickCancleBtn = true;
            OnCancleAutoLevelUp();
        }

        m_curPanelIndex = 2;
        m_panelTitle.text = StrDictionary.GetClientDictionaryString(30010022);
        SetSelectBtnState(m_strengthenBtnList, false);
        SetSelectBtnState(m_starUpgradeBtnList, true);
        if (m_curSelectEquipData == null)
        {
            m_noEquipPanel.SetActive(true);
            m_panelTips.gameObject.SetActive(false);
            m_strengthenPanel.SetActive(false);
            m_starUpgradePanel.SetActive(false);
        }
        else
        {
            m_noEquipPanel.SetActive(false);
            m_panelTips.gameObject.SetActive(true);
            m_strengthenPanel.SetActive(false);
            m_starUpgradePanel.SetActive(true);
            SetStarUpgradePanelInfo();
        }
        UpdatePanelData();
    }

    /// <summary>
    /// Clearing IsOnclickCancleBtn lets Update animate the bar for the reply to this request,
    /// instead of snapping it.
    /// </summary>
    private void OnStrengthenBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        IsOnclickCancleBtn = false;
        ConfirmLevelUp();
    }

    /// <summary>
    /// Starts auto mode: the manual button is disabled, the cancel button is shown, and the first
    /// request is sent. Later requests come from OnStrengthenOrStarUpgradeSucess.
    /// </summary>
    private void OnAutoStrengthenBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        bIsAuto = true;
        IsOnclickCancleBtn = false;
        m_levelUpBtn.isEnabled = false;
        m_autoLevelUpBtnGo.gameObject.SetActive(false);
        m_cancleAutoLevelUpBtnGo.gameObject.SetActive(true);
        ConfirmLevelUp();

    }
    private void OnAutoStrengthenCancleBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        IsOnclickCancleBtn = true;
        OnCancleAutoLevelUp();
    }


    /// <summary>
    /// Leaves auto mode and swaps the buttons back. It then sets both buttons from the next-level
    /// row and the score, with the same rule as SetStrengthenPanelInfo, so the enable at the top is
    /// overwritten.
    /// </summary>
    private void OnCancleAutoLevelUp()
    {
        bIsAuto = false;
        m_levelUpBtn.isEnabled = true;
        m_autoLevelUpBtnGo.gameObject.SetActive(true);
        m_cancleAutoLevelUpBtnGo.gameObject.SetActive(false);

        bool canLevelUp = false;
        bool hasNextLevelData = false;
        FB_WarPetEquipLevelUp dataById = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StrengthenLevel + 1);
        if (dataById != null)//没有满级
        {
            hasNextLevelData = true;
            canLevelUp = WarPetData.EquipStrengthenScore >= dataById.CostExp;
        }
        else//满级
        {
            hasNextLevelData = false;
        }
        m_levelUpBtn.isEnabled = canLevelUp && hasNextLevelData;
        m_autoLevelUpBtn.isEnabled = canLevelUp && hasNextLevelData;
    }

    /// <summary>
    /// Sends one strengthen request (Type 1) if CanLevelUp passes. If it fails in auto mode, auto
    /// mode is cancelled, which ends the chain.
    /// </summary>
    private void ConfirmLevelUp()
    {
        if (!CanLevelUp())//满级或强化积分不够
        {
            if (bIsAuto)
            {
                IsOnclickCancleBtn = true;
                OnCancleAutoLevelUp();
            }
            return;
        }
        CG_StrengthenLevelUp cg = new CG_StrengthenLevelUp();
        cg.Type = 1;
        long warPetGuid = -1;
        // Looks for the pet whose equipped list contains the selection. WarPetGuid stays -1 if
        // none does. The loop does not break, so if more than one list matched, the last match's
        // Guid would be sent.
        if (m_showEquipList.Contains(m_curSelectEquipData))
        {
            for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
            {
                if (WarPetData.WarPetList[i].EquipedList.Contains(m_curSelectEquipData))
                {
                    warPetGuid = WarPetData.WarPetList[i].Guid;
                }
            }
        }
        cg.WarPetGuid = warPetGuid;
        cg.EquipGuid = m_curSelectEquipGuid;
        NetworkSystem.Instance.SendMessage(cg);
    }

    /// <summary>
    /// Shows a tip and sends nothing when StarLevel has reached the config MaxStar. Otherwise it
    /// sends a Type 2 request with the owning pet found the same way as in ConfirmLevelUp.
    /// </summary>
    private void OnStarUpgradeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        //判断是否满级
        if (m_curSelectEquipData.StarLevel >= FB_WarPetEquipProvider.Instance.GetDataById(m_curSelectEquipData.TabId).MaxStar)
        {
            MessageTipManager.ShowTips(30010049);
            return;
        }
        CG_StrengthenLevelUp cg = new CG_StrengthenLevelUp();
        cg.Type = 2;
        long warPetGuid = -1;
        if (m_showEquipList.Contains(m_curSelectEquipData))
        {
            for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
            {
                if (WarPetData.WarPetList[i].EquipedList.Contains(m_curSelectEquipData))
                {
                    warPetGuid = WarPetData.WarPetList[i].Guid;
                }
            }
        }
        cg.WarPetGuid = warPetGuid;
        cg.EquipGuid = m_curSelectEquipGuid;
        NetworkSystem.Instance.SendMessage(cg);
    }

    #region Help Methos

    /// <summary>
    /// Orders by config Quality from high to low, then by the item's Component from low to high,
    /// then by StrengthenLevel from high to low, then by the config Component. An item with no
    /// config row sorts after the other item. Example: two items of equal quality with Components 1
    /// and 2 put Component 1 first.
    /// </summary>
    private int SortEquipItem(SMDWarPetEquipData vItem1, SMDWarPetEquipData vItem2)
    {
        var data1 = FB_WarPetEquipProvider.Instance.GetDataById(vItem1.TabId);
        if (data1 == null)
        {
            return 1;
        }

        var data2 = FB_WarPetEquipProvider.Instance.GetDataById(vItem2.TabId);
        if (data2 == null)
        {
            return -1;
        }
        if (data1.Quality != data2.Quality)
        {
            if (data1.Quality > data2.Quality)
            {
                return -1;
            }
            return 1;
        }
        if (vItem1.Component != vItem2.Component)
        {
            if (vItem1.Component > vItem2.Component)
            {
                return 1;
            }
            return -1;
        }
        if (vItem1.StrengthenLevel != vItem2.StrengthenLevel)
        {
            if (vItem1.StrengthenLevel > vItem2.StrengthenLevel)
            {
                return -1;
            }
            return 1;
        }
        if (data1.Component != data2.Component)
        {
            if (data1.Component > data2.Component)
            {
                return 1;
            }
            return -1;
        }
       
        return 0;
    }

    /// <summary>
    /// True only when the item has a config row, its current level row exists (above level 0), a
    /// next-level row exists, and the strengthen score covers that row's CostExp. The keys here use
    /// the config row's Component.
    /// </summary>
    private bool CanLevelUp()
    {
        if (m_curSelectEquipData == null)
        {
            return false;
        }
        var equipConfig = FB_WarPetEquipProvider.Instance.GetDataById(m_curSelectEquipData.TabId);
        if (equipConfig == null)
        {
            return false;
        }

        if (m_curSelectEquipData.StrengthenLevel > 0)
        {
            var curLevelData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)equipConfig.Component * 1000 + m_curSelectEquipData.StrengthenLevel);
            if (curLevelData == null)
            {
                return false;
            }
        }

        var nextLevelData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById((int)equipConfig.Component * 1000 + m_curSelectEquipData.StrengthenLevel + 1);
        if (nextLevelData == null)
        {
            return false;
        }

        int strengthenScore = WarPetData.EquipStrengthenScore;
        int costScore = nextLevelData.CostExp;
        if (strengthenScore < costScore)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sets the two tab red points from WarPetData. It also runs on the war-pet tab red point
    /// event.
    /// </summary>
    private void CheckRedPoint()
    {
        m_strengthenRedPoint.SetActive(WarPetData.CanShowWarPetEquipStrengthenRedPoint());
        m_starUpgradeRedPoint.SetActive(WarPetData.CanShowWarPetEquipStarUpgradeRedPoint());
    }
    #endregion


    /// <summary>
    /// Number of attribute label slots in each column.
    /// </summary>
    private const int MaxAttrNum = 3;
    /// <summary>
    /// Starts false, so the first automatic selection is silent. See OnShowEquipItemClick.
    /// </summary>
    private bool m_canplayListItemSound;
    /// <summary>
    /// While true, Update snaps the bar to the current experience each frame instead of animating
    /// it. Cancel paths set it, and the strengthen and auto-start buttons clear it.
    /// </summary>
    private bool IsOnclickCancleBtn;
    /// <summary>
    /// nOldExp is the experience the bar last animated from, and nNewExp is the latest value. They
    /// start unequal, and SetStrengthenPanelInfo makes them equal when it snaps the bar.
    /// </summary>
    private int nOldExp = -1;
    private int nNewExp;
    /// <summary>
    /// fOld is the value the bar currently shows, and fNow is the value it is moving toward, both
    /// as fractions of LevelUpExp.
    /// </summary>
    public float fOld;
    public float fNow;

    /// <summary>
    /// Kept between calls of MoveScroll. It is changed only when the target entry lies below the
    /// visible depth.
    /// </summary>
    private float TagPos;

    /// <summary>
    /// Animates the strengthen bar on the strengthen tab only. It stops when nothing is selected or
    /// the item is at max level.
    /// </summary>
    public override void Update()
    {
        if (m_curPanelIndex == 1)
        {
            if (m_curSelectEquipData == null)
            {
                return;
            }
            var dataById = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(
                    (int)m_curSelectEquipData.Component * 1000 + m_curSelectEquipData.StrengthenLevel + 1);
            if (dataById == null)
            {
                return;
            }

            // Snap mode: the bar jumps to nNewExp and nOldExp catches up, so no animation is left
            // pending.
            if (IsOnclickCancleBtn)
            {
                fOld = nNewExp / (float)dataById.LevelUpExp;
                fNow = fOld;
                nOldExp = nNewExp;
                UpdateExp(fOld);
                return;
            }

            // A new experience value starts an animation. Both fractions use the row read this
            // frame. If the old fraction is above the new one, the level rose, so the target is
            // first set to a full bar.
            if (nOldExp != nNewExp)
            {
                fOld = nOldExp / (float)dataById.LevelUpExp;
                fNow = nNewExp / (float)dataById.LevelUpExp;

                nOldExp = nNewExp;

                if (fOld > fNow)
                {
                    fNow = 1;
                }
            }
            if (fOld < fNow)
            {
                // The bar fills at half a bar per second, so 0 to 1 takes two seconds. It is
                // clamped at the target unless the target is 1.
                fOld += Time.deltaTime * 0.5f;
                if (fNow != 1f && fOld > fNow)
                {
                    fOld = fNow;
                }
                UpdateExp(fOld);
            }

            // At a full bar after a level gain, the bar restarts from 0 toward the new fraction.
            // Example: LevelUpExp 100 with experience going from 80 to 30: the bar fills from 0.8
            // to 1, resets, then fills from 0 to 0.3.
            if (fOld >= 1)
            {
                fNow = nNewExp / (float)dataById.LevelUpExp;
                fOld = 0;
                UpdateExp(fOld);
            }
        }
    }


    /// <summary>
    /// Sets the bar value and toggles the bar effect only when its visibility must change.
    /// </summary>
    public void UpdateExp(float nExp)
    {
        m_strengthenProgressBar.value = nExp;
        if (m_jinDuTiaoEffect.activeSelf != (m_strengthenProgressBar.value > 0))
        {
            m_jinDuTiaoEffect.SetActive(m_strengthenProgressBar.value > 0);
        }
    }

    #endregion
}
