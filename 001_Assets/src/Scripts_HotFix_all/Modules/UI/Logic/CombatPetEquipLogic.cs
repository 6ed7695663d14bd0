/*
 * Drives a combat-pet equipment screen: a left list of up to 50 pet slots, a right panel with the
 * selected pet's model, combat value and five equipment slots, an equipment bag panel with quality
 * and star filters, and a panel for unlocking new pets. Init fills the list from WarPetData, and
 * clicking a slot routes through OnWarPetBtnClick and OnCenterSelect, which store the pet guid in
 * CurId; the right panel, model and bag views all read CurId. Handlers registered in OnEnable
 * rebuild the views after equip, strengthen, add-pet and red-point events. InitBing must run
 * before anything else, because every widget field is filled from fixed AttributeList indices.
 */
using Games.GlobeDefine;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CombatPetEquipLogic : ComponentBase
{
    /// <summary>
    /// The order gives ALL the value 0 and then WHITE through GOLDEN the values 1 to 6.
    /// SetHideAllState compares these integers with a pet's Quality, so the order must match the
    /// quality numbering. For example, PURPLE is 3, so only pets whose Quality is 3 stay visible.
    /// </summary>
    enum SelectWarPetType
    {
        ALL,
        WHITE,
        BLUE,
        PURPLE,
        ORANGE,
        RED,
        GOLDEN
    }
    /// <summary>
    /// Number of equipment slots. Components are numbered 1 to 5 and stored at array index
    /// component - 1.
    /// </summary>
    private const int MAXCOMPONENT = 5;
    /// <summary>
    /// When true at Init(true), the unlock panel opens straight away. OnDisable resets it so the
    /// panel does not reopen the next time the screen is shown.
    /// </summary>
    public static bool ShowUnLockWarPet = false;
    private UIGrid WarPetUnitList;
    private Transform WarPetUnitListTr;
    private GameObject WarPetUnitPrefab;
    private UIScrollView ScrollView;
    private UILabel Name;
    private UILabel m_JieLabel;
    private CombatShow CombatList;
    private UITexture FakeTexture;
    private GameObject EquipStrengthenRedPoint;
    private GameObject WuEffect;
    private UILabel m_HaveCount;
    private int HaveCount;
    /// <summary>
    /// Guid of the selected pet, parsed from the name of the clicked list item. -1 means none is
    /// selected; SetWarPetStar returns early on a negative value, and the other readers get no data
    /// for it.
    /// </summary>
    private int CurId = -1;
    private List<SMDWarPetData> UnlockWarPetList = new List<SMDWarPetData>();
    /// <summary>
    /// Reads through to the player data pool on each access, so it always reflects the current
    /// player data.
    /// </summary>
    private WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }
    /// <summary>
    /// UpdateModel dereferences this without a null check, so it must be set before any pet is
    /// selected.
    /// </summary>
    public Games.FakeObject.FakeObject FakeObj;
    /// <summary>
    /// The list item clicked last. Its Bg sprite is reset before the next click, and
    /// CheckBagBtnRedPoint reads its RedPoint child.
    /// </summary>
    private GameObject lastSelect;
    /// <summary>
    /// Number of visible pet units counted by the last Init. Later refreshes reset the scroll view
    /// only when this count changes, so the user's scroll position survives ordinary updates.
    /// </summary>
    private int m_UnlockCount;
    private UILabel m_popListLabel;
    private UIPanel m_popListPanel;
    private UISprite m_popListSign;
    private AttributeList m_attrlist;
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;

    //解锁界面
    private GameObject m_WarPetListPanel;
    private UIGrid m_WarPetGrid;
    private Transform m_WarPetGridTr;
    private GameObject m_WarPetUnit;
    /// <summary>
    /// The sorted copy of m_UnlockList, in the order shown in the unlock grid.
    /// </summary>
    private List<FB_WarPetBase> m_CurUnlockList = new List<FB_WarPetBase>();
    /// <summary>
    /// Every pet table row that WarPetData reports as unlockable, in table order.
    /// </summary>
    private List<FB_WarPetBase> m_UnlockList = new List<FB_WarPetBase>();
    /// <summary>
    /// Table id picked in the unlock grid and sent by AlreadySelectDescPanelBtnClick. It is a table
    /// id, not a guid like CurId.
    /// </summary>
    private int CurSelectId;
    /// <summary>
    /// Set to true whenever a shown pet exists. This class only ever sets it to true, and ResetUnit
    /// needs it to show the Select mark.
    /// </summary>
    private bool bShangZhen;  //  是不是战斗中
    /// <summary>
    /// Guid of the last pet selected through OnCenterSelect. -1 until the first selection.
    /// </summary>
    private int m_CurSelectId = -1;

    //装备分解界面，装备强化按钮上的小红点
    private GameObject m_DecomposesRedPoint;

    //显示装备背包界面相关
    private GameObject BagPanel;
    private GameObject SelectQualityPanel;
    private GameObject SelectStartCountPanel;
    private GameObject m_qualityArrow;
    private GameObject m_qualityArrowOpened;
    private GameObject m_starArrow;
    private GameObject m_starArrowOpened;
    private UILabel BagDesc;
    private UILabel BagQuality;
    private UILabel BagStarCount;
    private Transform QualityMaskList;
    private Transform StarMaskList;

    private bool m_isShowingEquipBag = false;
    private UIScrollView StarScrollView;
    private UIScrollView QualityScrollView;
    private WrapScrollViewContent BagItemList;
    private GameObject BagItemUnit;
    /// <summary>
    /// With StarMask, ResetBagItemPanel applies a filter only when the value is above zero.
    /// ShowBagPanel restores both to these starting values.
    /// </summary>
    private int QualityMask = (int)ItemQualityType.None;
    private int StarMask = -1;
    private List<SMDWarPetEquipData> BagList = new List<SMDWarPetEquipData>();
    /// <summary>
    /// Component number (1 to 5) chosen by clicking a bag slot, or -1. SortBagItem moves equipment
    /// of this component to the front.
    /// </summary>
    private int CurSelectComponent = -1;
    /// <summary>
    /// Right-panel slots, indexed by component - 1. The Bag arrays below use the same indexing for
    /// the slots inside the bag panel.
    /// </summary>
    private CombatPetItemCtrl[] EquipList = new CombatPetItemCtrl[MAXCOMPONENT];
    private CombatPetItemCtrl[] BagEquipList = new CombatPetItemCtrl[MAXCOMPONENT];
    private Transform[] EquipEffectParent = new Transform[MAXCOMPONENT];
    private Transform[] BagEquipEffectParent = new Transform[MAXCOMPONENT];
    /// <summary>
    /// One instance per slot, cloned from the prefabs in Awake and only toggled afterwards.
    /// BagEquipEffect is the burst shown on a changed slot; BagEquipEffectNormal is the steady
    /// effect on occupied slots.
    /// </summary>
    private GameObject[] EquipEffect = new GameObject[MAXCOMPONENT];
    private GameObject[] BagEquipEffect = new GameObject[MAXCOMPONENT];
    private GameObject[] BagEquipEffectNormal = new GameObject[MAXCOMPONENT];
    private GameObject EquipEffectPrefab;
    private GameObject BagEquipEffectPrefab;
    private GameObject BagquipEffectNormalPrefab;
    private GameObject m_bagBtnRedPoint;
    private GameObject m_strengthenBtnRedPoint;
    /// <summary>
    /// Red-point gate: list positions below this value get equipment red-point checks. It is 1 plus
    /// the number of tactical entries that are &gt;= 0. For example, tactical data [12, -1, 40]
    /// gives 3, so positions 0 to 2 are checked.
    /// </summary>
    private int m_canShowEquipRedPointCount;
    /// <summary>
    /// Index of the active quality filter. Init reapplies it after each rebuild.
    /// </summary>
    private int CurrentIndex;
    /// <summary>
    /// Field binding must come first, because every later step uses the fields it fills. The
    /// per-slot effects are created before OnEnable runs, because OnEnable reaches InitEquipPanel,
    /// which toggles EquipEffect[i].
    /// </summary>
    public override void Awake()
    {
        InitBing();
        // A shown-pet id above zero marks this state so that ResetUnit can display the Select
        // mark.
        if (Singleton<ObjManager>.Instance.MainPlayer.ShowWarPetId > 0)
        {
            bShangZhen = true;
        }
        // Shows the fake-object camera's render target, which is where UpdateModel places the pet
        // model.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect", -1);
        // Clones one hidden effect under each slot parent. EquipEffectParent and
        // BagEquipEffectParent must all be assigned by InitBing, or Instantiate gets a null
        // parent.
        for (int i = 0; i < EquipEffect.Length; ++i)
        {
            EquipEffect[i] = UnityEngine.Object.Instantiate(EquipEffectPrefab, EquipEffectParent[i].transform);
            EquipEffect[i].SetActive(false);
        }

        for (int i = 0; i < BagEquipEffect.Length; ++i)
        {
            BagEquipEffect[i] = UnityEngine.Object.Instantiate(BagEquipEffectPrefab, BagEquipEffectParent[i].transform);
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i] = UnityEngine.Object.Instantiate(BagquipEffectNormalPrefab, BagEquipEffectParent[i].transform);
            BagEquipEffectNormal[i].SetActive(false);
        }
        // OnEnable is called directly here so the first full setup runs once the effects exist.
        OnEnable();
        // Slides the right root by 280 and the left root by -200 over 0.3 seconds.
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200, 0.3f);
    }
    /// <summary>
    /// Each handler registered here is removed in OnDisable with the same delegate, so enable and
    /// disable must stay paired or a handler would fire twice.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowWarPet, OnSelect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseWarPetEquipBagUI, OnEventCloseBagPanel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AddWarPet, Init);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateCombatPetEquipPanel, UpdatePanelOnEquipOrUnEquip);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_CombatPetEquipStrengthenOrStarUpgradeSuccess, OnStrengthenOrStarUpgradeSucess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RedPoint_WarPetTab, CheckBtnsRedPoint);

        // Init(true) binds the click handlers and selects an item. That selection already updates
        // the right panel and the model, and the calls below refresh them again for the current
        // CurId.
        Init(true);
        UpdateRightPanel();
        OnPanelOnEnable();
        UpdateModel();
        // A one-shot flag: the red points are rebuilt only when the data pool marks them dirty,
        // and the flag is cleared afterwards.
        if (WarPetData.UpdateRongLianData)
        {
            UpdateRedPoint();
            WarPetData.UpdateRongLianData = false;
        }
        CheckBtnsRedPoint();
        // Caches type 1 for this UI. OnPanelOnEnable and OnCenterSelect share the id * 100 + type
        // packing.
        UIManager.AddCacheUIInfoToUI(UIInfo.CombatPetEquipUI, 1);
    }

    /// <summary>
    /// Resets the static unlock flag and removes every handler that OnEnable registered.
    /// </summary>
    public override void OnDisable()
    {
        ShowUnLockWarPet = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowWarPet, OnSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseWarPetEquipBagUI, OnEventCloseBagPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AddWarPet, Init);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateCombatPetEquipPanel, UpdatePanelOnEquipOrUnEquip);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_CombatPetEquipStrengthenOrStarUpgradeSuccess, OnStrengthenOrStarUpgradeSucess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RedPoint_WarPetTab, CheckBtnsRedPoint);
    }

    /// <summary>
    /// Every widget is taken from the AttributeList by a fixed index, so the prefab's list order is
    /// part of the contract. Inserting or removing an entry there shifts all the indices below it.
    /// </summary>
    private void InitBing()
    {
        m_attrlist = GetAttrList();
        FakeTexture = m_attrlist.m_lstTexture[0] as UITexture;
        WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        WarPetUnitListTr = WarPetUnitList.transform;
        WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();

        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        Name = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        // Clones the object at index 47 under index 7 and attaches CombatShow to the clone.
        // UpdateCombatValue writes to that component.
        GameObject CombatGameObj = NGUITools.AddChild(m_attrlist.m_lstGameObj[7], m_attrlist.m_lstGameObj[47]);
        CombatList = CheckAndAddComp<CombatShow>(CombatGameObj);
        m_LeftTweenRoot = m_attrlist.m_lstGameObj[8];

        BagPanel = m_attrlist.m_lstGameObj[9];
        SelectQualityPanel = m_attrlist.m_lstGameObj[10];
        SelectStartCountPanel = m_attrlist.m_lstGameObj[11];
        m_qualityArrow = m_attrlist.m_lstGameObj[12];
        m_qualityArrowOpened = m_attrlist.m_lstGameObj[13];
        m_starArrow = m_attrlist.m_lstGameObj[14];
        m_starArrowOpened = m_attrlist.m_lstGameObj[15];
        QualityMaskList = m_attrlist.m_lstGameObj[16].transform;
        StarMaskList = m_attrlist.m_lstGameObj[17].transform;
        QualityScrollView = m_attrlist.m_lstGameObj[18].GetComponent<UIScrollView>();
        StarScrollView = m_attrlist.m_lstGameObj[19].GetComponent<UIScrollView>();
        BagItemList = CheckAndAddComp<WrapScrollViewContent>(m_attrlist.m_lstGameObj[20]);
        BagItemUnit = m_attrlist.m_lstGameObj[21];
        // Bag slot objects come from indices that are not consecutive. Position i in the array
        // must be the slot for component i + 1, because ResetBagEquipPanel and ShowBagEffect rely
        // on that mapping.
        BagEquipList[0] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[22]);
        BagEquipList[1] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[23]);
        BagEquipList[2] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[27]);
        BagEquipList[3] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[29]);
        BagEquipList[4] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[31]);
        // Right-panel slots, again ordered by component: element 0 is component 1.
        EquipList[0] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[32]);
        EquipList[1] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[33]);
        EquipList[2] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[34]);
        EquipList[3] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[35]);
        EquipList[4] = CheckAndAddComp<CombatPetItemCtrl>(m_attrlist.m_lstGameObj[36]);

        m_WarPetListPanel = m_attrlist.m_lstGameObj[24];
        m_WarPetGrid = m_attrlist.m_lstGameObj[25].GetComponent<UIGrid>();
        m_WarPetGridTr = m_WarPetGrid.transform;
        m_WarPetUnit = m_attrlist.m_lstGameObj[26];
        m_DecomposesRedPoint = m_attrlist.m_lstGameObj[28];
        EquipStrengthenRedPoint = m_attrlist.m_lstGameObj[30];
        m_popListLabel = m_attrlist.m_lstGameObj[44].GetComponent<UILabel>();
        m_popListPanel = m_attrlist.m_lstGameObj[45].GetComponent<UIPanel>();
        // The filter popup starts hidden. OnSelectListClick0 toggles it.
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign = m_attrlist.m_lstGameObj[46].GetComponent<UISprite>();
        //背后特效
        WuEffect = m_attrlist.m_lstGameObj[56];
        //装备上的特效
        EquipEffectParent[0] = m_attrlist.m_lstGameObj[53].transform;
        EquipEffectParent[1] = m_attrlist.m_lstGameObj[54].transform;
        EquipEffectParent[2] = m_attrlist.m_lstGameObj[55].transform;
        EquipEffectParent[3] = m_attrlist.m_lstGameObj[57].transform;
        EquipEffectParent[4] = m_attrlist.m_lstGameObj[59].transform;
        //背包界面上的装备特效
        BagEquipEffectParent[0] = m_attrlist.m_lstGameObj[43].transform;
        BagEquipEffectParent[1] = m_attrlist.m_lstGameObj[48].transform;
        BagEquipEffectParent[2] = m_attrlist.m_lstGameObj[49].transform;
        BagEquipEffectParent[3] = m_attrlist.m_lstGameObj[50].transform;
        BagEquipEffectParent[4] = m_attrlist.m_lstGameObj[51].transform;
        EquipEffectPrefab = m_attrlist.m_lstGameObj[37];
        BagEquipEffectPrefab = m_attrlist.m_lstGameObj[40];
        BagquipEffectNormalPrefab = m_attrlist.m_lstGameObj[42];

        m_bagBtnRedPoint = m_attrlist.m_lstGameObj[60];
        m_strengthenBtnRedPoint = m_attrlist.m_lstGameObj[61];

        BagDesc = m_attrlist.m_lstLabel[0];
        m_HaveCount = m_attrlist.m_lstLabel[1];
        m_JieLabel = m_attrlist.m_lstLabel[2];
        BagQuality = m_attrlist.m_lstLabel[3];
        BagStarCount = m_attrlist.m_lstLabel[4];
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickBagBtn));
        // Buttons 3 and 7 both toggle the filter popup. Buttons 4, 5, 6, 14, 15 and 16 each pick
        // one quality filter.
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSelectListClick0));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSelectListClick1));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnSelectListClick2));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectListClick3));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnSelectListClick0));
        m_attrlist.m_lstUIButton[10].onClick.Add(new EventDelegate(OnClickStrengthenBtn));
        m_attrlist.m_lstUIButton[14].onClick.Add(new EventDelegate(OnSelectListClick4));
        m_attrlist.m_lstUIButton[15].onClick.Add(new EventDelegate(OnSelectListClick5));
        m_attrlist.m_lstUIButton[16].onClick.Add(new EventDelegate(OnSelectListClick6));
        m_attrlist.m_lstUIButton[17].onClick.Add(new EventDelegate(OnClickCloseWarPetPanel));
        m_attrlist.m_lstUIButton[18].onClick.Add(new EventDelegate(OnClickDecomposeBtn));
        m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(OnCloseWarPetListPanel));
        m_attrlist.m_lstUIButton[23].onClick.Add(new EventDelegate(AlreadySelectDescPanelBtnClick));

        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnShowQualityBtnClick));
        // The first 7 children of the quality list are option buttons. OnQualityBtnClick parses
        // each child's name as the mask, and ShowBagPanel looks up the child named "-1" to restore
        // the label for no filter.
        for (int i = 0; i < 7; ++i)
        {
            UIEventListener.Get(QualityMaskList.GetChild(i).gameObject).onClick = OnQualityBtnClick;
        }
        m_attrlist.m_lstUIButton[8].onClick.Add(new EventDelegate(OnCloseQualityBtnClick));
        m_attrlist.m_lstUIButton[9].onClick.Add(new EventDelegate(OnShowStarCountBtnClick));
        // The star list has 6 option children, named and used in the same way by
        // OnStarCountBtnClick.
        for (int i = 0; i < 6; ++i)
        {
            UIEventListener.Get(StarMaskList.GetChild(i).gameObject).onClick = OnStarCountBtnClick;
        }

        m_attrlist.m_lstUIButton[11].onClick.Add(new EventDelegate(OnCloseStarCountBtnClick));
        m_attrlist.m_lstUIButton[12].onClick.Add(new EventDelegate(OnGetPathBtnClick));
        m_attrlist.m_lstUIButton[13].onClick.Add(new EventDelegate(OnCloseBagPanelBtnClick));

        m_WarPetListPanel.SetActive(false);
    }

    /// <summary>
    /// Unpacks the cached value written as id * 100 + type. For example, 4201 gives type 1 and id
    /// 42. Mathf.Max stops a negative cache value from giving a negative id.
    /// </summary>
    private void OnPanelOnEnable()
    {
        int shownSelectId = UIManager.GetCacheUIInfo();
        int shownSelectType = shownSelectId % 100;
        shownSelectId = Mathf.Max(0, shownSelectId / 100);
        if (shownSelectType != 1 && m_CurSelectId != -1)
        {
            int petTabId = m_CurSelectId;
        }
    }

    /// <summary>
    /// Event_ShowWarPet handler. It shows a tip naming the shown pet, then rebuilds the list
    /// without rebinding clicks or changing the selection.
    /// </summary>
    void OnSelect()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
        {
            // The shown id is a guid, so it is turned into a table id before the pet row is looked
            // up. A missing row skips the tip.
            var data =FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId));
            if (data != null)
            {
                MessageTipManager.ShowTips(11955,data.Name);
            }
        }
        Init();
    }

    /// <summary>
    /// Sends a release request for CurId, then selects the first list item. That item may be the
    /// LockUnit if no pets remain.
    /// </summary>
    void SendMsg()
    {
        CG_WarPetRelease msg = new CG_WarPetRelease();
        msg.Guid = CurId;
        Shark.NetworkSystem.Instance.SendMessage(msg);
        OnWarPetBtnClick(WarPetUnitListTr.GetChild(0).gameObject);
    }

    /// <summary>
    /// Click handler bound to every left-list item in Init.
    /// </summary>
    public void OnWarPetBtnClick(GameObject go)
    {
        // Resets the previous item's background. The sound plays only when there was a previous
        // item, so the first automatic selection stays silent.
        if (lastSelect != null)
        {
            UIManager.SetSprite(lastSelect.transform.Find("Bg").GetComponent<UISprite>(), "ach_bg_2");
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        // Slots past the player's pets are named "LockUnit" by Init. Clicking one opens the unlock
        // panel instead of selecting a pet.
        if (go.name == "LockUnit")
        {
            OnOpenWarPetListPanel();
        }
        else
        {
            OnCenterSelect(go);
            SetWarPetStar();
            SetSelectItemState();
        }
        // Stored even for a LockUnit, so CheckBagBtnRedPoint then reads the lock unit's RedPoint.
        lastSelect = go;

        CheckBagBtnRedPoint();
    }

    void SetAllWarPetUnSelect()
    {
    }

    #region 解锁界面
    /// <summary>
    /// The candidate list is rebuilt on each opening. With no candidates, a tip is shown and the
    /// panel stays closed.
    /// </summary>
    public void OnOpenWarPetListPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SetWarPetUnitList();
        if (m_UnlockList.Count == 0)
        {
            MessageTipManager.ShowTips(30008099);
            return;
        }
        InitWarPetListPanel();
    }

    void OnCloseWarPetListPanel()
    {
        m_WarPetListPanel.SetActive(false);
    }

    void OnClickCloseWarPetPanel()
    {
        m_WarPetListPanel.SetActive(false);
    }

    /// <summary>
    /// Scans every pet table row and keeps those that WarPetData allows to unlock.
    /// </summary>
    void SetWarPetUnitList()
    {
        m_UnlockList.Clear();
        var warWarPetProvider = FB_WarPetBaseProvider.Instance.GetData();
        foreach (KeyValuePair<int, FB_WarPetBase> unit in warWarPetProvider)
        {
            if (WarPetData.WarPetCanUnLock(unit.Value.ID))
            {
                m_UnlockList.Add(unit.Value);
            }
        }
    }

    /// <summary>
    /// Hides all grid cells and clears the selection marks before filling, so cells from a longer
    /// earlier list do not linger.
    /// </summary>
    void InitWarPetListPanel()
    {
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            m_WarPetGridTr.GetChild(i).gameObject.SetActive(false);
        }
        ClearAllWarPetButtonSelect();
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.CommonShowUIType.ChangeX0Y0, m_WarPetListPanel.gameObject);
        SetWarPetListOrder(m_UnlockList);
    }

    /// <summary>
    /// Sorts a copy so that m_UnlockList keeps its table order. m_CurUnlockList receives the sorted
    /// result.
    /// </summary>
    private void SetWarPetListOrder(List<FB_WarPetBase> vList)
    {
        List<FB_WarPetBase> sortBagItemList = new List<FB_WarPetBase>();
        sortBagItemList.AddRange(vList);
        if (sortBagItemList.Count > 0)
        {
            sortBagItemList.Sort((x, y) => WarPetData.CompareUnlockUnit2(x, y));
        }
        m_CurUnlockList.Clear();
        m_CurUnlockList.AddRange(sortBagItemList);
        FillWarPetListInfo(sortBagItemList);
    }

    /// <summary>
    /// Always lays out 15 cells. Existing children are reused and missing ones are instantiated.
    /// Cells past the list get the name "-1" and have their children hidden; OnWarPetUnitBtnClick
    /// ignores them through its negative-id check, even when an old click handler is still
    /// attached.
    /// </summary>
    void FillWarPetListInfo(List<FB_WarPetBase> vList)
    {
        int vCurCnt = 0;
        for (int i = 0; i < 15; i++)
        {
            GameObject vItemObj = null;
            if (vCurCnt < m_WarPetGridTr.childCount)
                vItemObj = m_WarPetGridTr.GetChild(vCurCnt).gameObject;
            if (vItemObj == null)
                vItemObj = GameObject.Instantiate(m_WarPetUnit, m_WarPetGridTr);

            vItemObj.SetActive(true);
            if (i < vList.Count)
            {
                UIEventListener.Get(vItemObj).onClick = OnWarPetUnitBtnClick;
                FB_WarPetBase unit = vList[i];
                // The table id is stored in the cell name. The click handler parses it back from
                // there.
                vItemObj.name = unit.ID.ToString();
                SetWarPetUnit(vItemObj.transform, unit);
            }
            else
            {
                vItemObj.name = "-1";
                SetItemChildHide(vItemObj);
            }
            vCurCnt++;
        }
        // Children beyond the 15 laid out are also named "-1". They stay inactive from
        // InitWarPetListPanel.
        for (int i = vCurCnt; i < m_WarPetGridTr.childCount; i++)
        {
            m_WarPetGridTr.GetChild(i).name = "-1";
        }

        m_WarPetGrid.Reposition();
    }

    void SetItemChildHide(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    //设置宠物单元
    void SetWarPetUnit(Transform trans, FB_WarPetBase vData)
    {
        if (vData == null)
            return;
        trans.gameObject.SetActive(true);
        Transform child = trans.Find("QualityIcon");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality));
        }
        child = trans.Find("Icon");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), vData.ItemIcon);
        }
        child = trans.Find("QualityEffect/Common");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            for (int i = 0; i < child.childCount; i++)
            {
                var go = child.GetChild(i).gameObject;
                // Turns on only the effect child whose index equals Quality - Quality_Orange.
                // Orange picks child 0 and the next quality picks child 1; lower qualities give a
                // negative index, so no child is shown.
                go.SetActive(((int)vData.Quality - (int)ItemQualityType.Quality_Orange) == i);
            }
        }
    }

    /// <summary>
    /// Parses the table id from the cell name. Names that fail to parse, or "-1", leave the current
    /// choice unchanged.
    /// </summary>
    void OnWarPetUnitBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        if (id < 0)
        {
            return;
        }
        CurSelectId = id;
        // Single choice: all cells are cleared, then the clicked one is marked.
        ClearAllWarPetButtonSelect();
        SetWarPetButtonSelect(go.transform, true);
    }

    void ClearAllWarPetButtonSelect()
    {
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            Transform trans = m_WarPetGridTr.GetChild(i);
            SetWarPetButtonSelect(trans, false);
        }
    }

    /// <summary>
    /// A selected cell gets its button disabled and its SelectIcon shown, so it cannot be clicked
    /// again. Deselecting reverses both.
    /// </summary>
    void SetWarPetButtonSelect(Transform trans, bool bSelect)
    {
        UIButton button = trans.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = !bSelect;
        }
        Transform child = trans.Find("SelectIcon");
        if (child != null)
        {
            child.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Sends a compose request for CurSelectId and closes the panel. CurSelectId is not cleared
    /// when the panel opens, so it holds the last id clicked in any earlier opening.
    /// </summary>
    public void AlreadySelectDescPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        CG_ComposeWarPet msg = new CG_ComposeWarPet();
        msg.TabId = CurSelectId;
        Shark.NetworkSystem.Instance.SendMessage(msg);
        m_WarPetListPanel.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Selects the pet whose guid is stored in the item name. A name that fails to parse, such as
    /// "LockUnit", returns with nothing changed.
    /// </summary>
    public void OnCenterSelect(GameObject go)
    {
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        CurId = id;
        // The guid is written to the data pool, to SelectLeftId (which Init(true) uses to restore
        // the selection) and to CurId.
        GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectPetGuid = CurId;
        WarPetData.SelectLeftId = id;
        UpdateRightPanel();
        UpdateModel();
        m_CurSelectId = id;
        // Packs guid and type 1, so guid 37 is cached as 3701.
        UIManager.AddCacheUIInfo(id * 100 + 1);
    }

    /// <summary>
    /// Builds the list order: the shown pet first, then tactical pets, then all others. Tactical
    /// pets and others are each sorted by CompareUnlockUnit. For example, with shown pet S,
    /// tactical pets T1 and T2 and others O1 and O2, the result is S, T1, T2, O1, O2.
    /// </summary>
    private List<SMDWarPetData> SortingWarPetItem()
    {
        // The field is replaced by a new list on every call, so the list Init holds stays the one
        // built here.
        UnlockWarPetList = new List<SMDWarPetData>();
        Shark.SMDWarPetData inShowWarPet = null;
        var inTacticalPets = new List<SMDWarPetData>();
        for (int i = 0; i < WarPetData.WarPetList.Count; i++)
        {
            if (WarPetData.WarPetList[i].Guid == Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
            {
                inShowWarPet = WarPetData.WarPetList[i];
            }
            else if (WarPetData.InInTactical(WarPetData.WarPetList[i].Guid))
            {
                inTacticalPets.Add(WarPetData.WarPetList[i]);
            }
            else
            {
                UnlockWarPetList.Add(WarPetData.WarPetList[i]);
            }
        }
        // Sorting happens before the inserts, so the inserted pets keep the front positions.
        inTacticalPets.Sort((x, y) => CompareUnlockUnit(x, y));
        UnlockWarPetList.Sort((x, y) => CompareUnlockUnit(x, y));
        if (inShowWarPet != null)
        {
            // The tactical pets go in at positions 1 and up, after the shown pet.
            UnlockWarPetList.Insert(0, inShowWarPet);
            if (inTacticalPets.Count > 0)
                for (int i = 0; i < inTacticalPets.Count; i++)
                {
                    UnlockWarPetList.Insert(i + 1, inTacticalPets[i]);
                }
        }
        else if (inTacticalPets.Count > 0)
        {
            // With no shown pet, the tactical pets take positions from 0.
            for (int i = 0; i < inTacticalPets.Count; i++)
            {
                UnlockWarPetList.Insert(i, inTacticalPets[i]);
            }
        }

        return UnlockWarPetList;
    }

    /// <summary>
    /// Orders by level (higher first), then by table Quality (higher first), then by table ID
    /// (higher first). For example, levels 5 and 3 give 3 - 5 = -2, so the level-5 pet sorts first.
    /// </summary>
    public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
    {
        var datax = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
        var datay = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
        var x_level = WarPetData.GetWarPetLevelByGuid(x.Guid);
        var y_level = WarPetData.GetWarPetLevelByGuid(y.Guid);
        if (x_level != y_level)
        {
            return y_level - x_level;
        }
        else
        {
            if (datax.Quality != datay.Quality)
                return datay.Quality - datax.Quality;
            return datay.ID - datax.ID;
        }
    }

    /// <summary>
    /// Rebuilds all 50 left-list slots. With isInit true it also rebinds clicks, restores the
    /// selection and resets the scroll. Without it, the current selection and handlers stay as they
    /// are.
    /// </summary>
    void Init(bool isInit = false)
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
        {
            bShangZhen = true;
        }
        // Counts owned pets again from zero. ResetUnit increments it for each pet with level 0 or
        // above.
        HaveCount = 0;
        List<SMDWarPetData> sortArr = SortingWarPetItem();
        int count = 0;
        int unlockCnt = 0;
        bool selectFlg = true;
        // Same red-point gate computation as UpdateRedPoint: 1 plus the tactical entries that are
        // >= 0.
        m_canShowEquipRedPointCount = 1;
        List<long> allEquipUnitGuid = WarPetData.GetWarPetTacticalStateData();
        for (int i = 0; i < allEquipUnitGuid.Count; i++)
        {
            if (allEquipUnitGuid[i] >= 0)
            {
                m_canShowEquipRedPointCount++;
            }
        }
        // i and count advance together. Slots beyond the existing children are instantiated, so
        // the list grows to 50 once and is reused afterwards.
        for (int i = 0; i < 50; ++i)
        {
            GameObject go = null;
            if (count < WarPetUnitListTr.childCount)
            {
                go = WarPetUnitListTr.GetChild(count).gameObject;
                go.SetActive(true);
            }
            else
            {
                go = GameObject.Instantiate(WarPetUnitPrefab, WarPetUnitListTr) as GameObject;
            }

            // Clear before Add keeps each item with a single handler, passing the item itself as
            // the argument.
            if (isInit)
            {
                UIButton button = go.GetComponent<UIButton>();
                button.onClick.Clear();
                button.onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnWarPetBtnClick), go));
            }

            if (i < sortArr.Count)
            {
                go.name = sortArr[i].Guid.ToString();
                // A false return means a max-level pet whose unit was hidden. Only shown units
                // count towards unlockCnt.
                if (ResetUnit(go.transform, sortArr[i].TabId, sortArr[i].Guid, i < m_canShowEquipRedPointCount))
                {
                    unlockCnt++;
                }
            }
            else
            {
                go.name = "LockUnit";
                ResetLockUnit(go.transform);
                // Only the first LockUnit checks the unlock red point; the rest always have it
                // hidden.
                if (selectFlg)
                {
                    SetLockUnitRedPoint(go.transform);
                    selectFlg = false;
                }
                else
                {
                    var child = go.transform.Find("RedPoint");
                    child.gameObject.SetActive(false);
                }
            }
            count++;
        }
        // Shows the owned count against the 50 slots.
        UIManager.SetLabel(m_HaveCount, StrDictionary.GetClientDictionaryString(30008001, HaveCount, 50));
        // Reapplies the active quality filter to the rebuilt items.
        SetHideAllState(CurrentIndex);
        SetSelectItemState();

        if (isInit)
        {
            // Restores the previous pet by matching item names to SelectLeftId. If no item
            // matches, nothing is selected.
            if (WarPetData.SelectLeftId != 0)
            {
                for (int i = 0; i < WarPetUnitListTr.childCount; i++)
                {
                    if (WarPetUnitListTr.GetChild(i).name == WarPetData.SelectLeftId.ToString())
                    {
                        OnWarPetBtnClick(WarPetUnitListTr.GetChild(i).gameObject);
                    }
                }
            }
            else
            {
                // With no pets, child 0 is a LockUnit, so this opens the unlock panel.
                OnWarPetBtnClick(WarPetUnitListTr.GetChild(0).gameObject);
            }
            if (ShowUnLockWarPet)
            {
                OnOpenWarPetListPanel();
            }

            m_UnlockCount = unlockCnt;
            ScrollView.ResetPosition();
        }
        else
        {
            // Resets the scroll only when the number of visible units changed, so the user's
            // scroll position is kept on routine refreshes.
            if (m_UnlockCount != unlockCnt)
            {
                m_UnlockCount = unlockCnt;
                ScrollView.ResetPosition();
            }
        }
        SetWarPetStar();
        WarPetUnitList.Reposition();
    }
    /// <summary>
    /// Applies the selected and unselected look to every pet item. LockUnit names fail to parse and
    /// are skipped.
    /// </summary>
    void SetSelectItemState()
    {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform child = WarPetUnitListTr.GetChild(i);
            int id = -1;
            if (int.TryParse(child.name, out id))
            {
                if (id == CurId)
                {
                    var levelObj = child.transform.Find("Level");
                    if (levelObj != null)
                    {
                        // Owned pets (level above 0) get a label colour; otherwise the Level label
                        // is replaced with a dictionary string. The selected and unselected states
                        // use different strings.
                        if (WarPetData.GetWarPetLevelByGuid(id) > 0)
                        {
                            UIManager.SetLabelColor(levelObj.GetComponent<UILabel>(), "[2d303cff]");
                            UIManager.SetLabelColor(child.transform.Find("Star").GetComponent<UILabel>(), "[2d303cff]");
                        }
                        else
                            UIManager.SetLabel(levelObj.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059));
                    }
                    var maxlevelObj = child.transform.Find("MaxLevel");
                    if (maxlevelObj != null)
                    {
                        UIManager.SetLabelColor(maxlevelObj.GetComponent<UILabel>(), "[2d303cff]");
                    }
                    UIManager.SetSprite(child.transform.Find("Bg").GetComponent<UISprite>(), "public_left_tab_select");
                }
                else
                {
                    var levelObj = child.transform.Find("Level");
                    if (levelObj != null)
                    {
                        if (WarPetData.GetWarPetLevelByGuid(id) > 0)
                        {
                            UIManager.SetLabelColor(levelObj.GetComponent<UILabel>(), "[FBFFFFFF]");
                            UIManager.SetLabelColor(child.transform.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                        }
                        else
                            UIManager.SetLabel(levelObj.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                    }
                    UIManager.SetSprite(child.transform.Find("Bg").GetComponent<UISprite>(), "ach_bg_2");
                }
                // Re-enables every parsed item's button in case it was left disabled.
                child.GetComponent<UIButton>().isEnabled = true;
            }

        }
    }

    /// <summary>
    /// Turns a slot into an empty add slot: the add sprite, tip label and AddTips are shown, and
    /// the pet parts are hidden.
    /// </summary>
    void ResetLockUnit(Transform trans)
    {

        var child = trans.Find("Name");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("AddSprite");
        if (child != null)
            child.gameObject.SetActive(true);
        child = trans.Find("NameLabel");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008013));
            UIManager.SetLabelColor(child.GetComponent<UILabel>(), "[FBFFFFFF]");
        }
        child = trans.Find("Level");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("Star");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("Select");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("ShangZhen");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("Boader");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("AddTips");
        if (child != null)
            child.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills one pet item and returns whether it stays visible. A level below 0 shows a dictionary
    /// string with the star hidden and the label moved; otherwise the item adds to HaveCount and
    /// shows its level.
    /// </summary>
    bool ResetUnit(Transform trans, int dataId, long guid, bool canCheckRedPoint)
    {
        var vData = FB_WarPetBaseProvider.Instance.GetDataById(dataId);
        bool bSelect = IsSelect(guid);
        int _level = WarPetData.GetWarPetLevelByGuid(guid);
        var unLock = (_level < 0);
        // With MaxLevel 10, level 10 hides the unit and returns false. Level -1 stays visible.
        var isMaxLevel = (_level >= vData.MaxLevel);
        var child = trans.Find("Name");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), vData.ItemIcon);
        }
        child = trans.Find("AddSprite");
        if (child != null)
            child.gameObject.SetActive(false);
        child = trans.Find("NameLabel");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetLabel(child.GetComponent<UILabel>(), vData.Name);
            UIManager.SetLabelColorByQuality(child.GetComponent<UILabel>(), vData.Quality);
        }
        child = trans.Find("Level");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            if (unLock)
            {
                UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                trans.Find("Star").gameObject.SetActive(false);
                child.localPosition = new Vector3(10, -20, 0);
            }
            else
            {
                HaveCount++;
                trans.Find("Star").gameObject.SetActive(true);
                child.localPosition = new Vector3(26, -22, 0);
                UIManager.SetLabel(child.GetComponent<UILabel>(), _level.ToString());
            }
        }

        child = trans.Find("UnLock");
        if (child != null)
        {
            child.gameObject.SetActive(unLock);
        }

        child = trans.Find("Select");
        if (child != null)
        {
            // The Select mark needs three things: a table row for SelectId's pet, a shown pet, and
            // the bShangZhen state. Only then does it mark the shown pet.
            if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(WarPetData.SelectId)) != null)
            {
                if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0 && bShangZhen)
                {
                    child.gameObject.SetActive(bSelect);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        child = trans.Find("ShangZhen");
        if (child != null)
        {
            child.gameObject.SetActive(WarPetData.InInTactical(guid));
        }
        child = trans.Find("Boader");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            string qualitySpt = Utils.GetItemQualityContent(vData.Quality);
            UIManager.SetSprite(child.GetComponent<UISprite>(), qualitySpt);
        }
        child = trans.Find("AddTips");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        SetUnitRedPoint(trans, guid, canCheckRedPoint);
        var isShowUnit = (!isMaxLevel);
        trans.gameObject.SetActive(isShowUnit);
        return isShowUnit;
    }

    /// <summary>
    /// The red point is evaluated only for positions inside the gate; every other position has it
    /// hidden.
    /// </summary>
    void SetUnitRedPoint(Transform trans, long guid, bool canCheckRedPoint)
    {
        var child = trans.Find("RedPoint");
        if (child != null)
        {
            if (canCheckRedPoint)
            {
                child.gameObject.SetActive(CanTargetWarPetEquip(guid));
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The first lock slot shows a red point when any pet can be unlocked.
    /// </summary>
    void SetLockUnitRedPoint(Transform trans)
    {
        var child = trans.Find("RedPoint");
        if (child != null)
        {
            child.gameObject.SetActive(WarPetData.CanUnLockWarPet());
        }
    }

    /// <summary>
    /// Rebuilds the fake model only when the table's FakeObjId differs from the current one, so
    /// reselecting the same kind of pet does not reload it.
    /// </summary>
    void UpdateModel()
    {
        var warWarPetProvider = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warWarPetProvider == null)
            return;

        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != warWarPetProvider.FakeObjId)
        {
            FakeObj.initFakeObject(warWarPetProvider.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer);
            FakeObj.PlayLeisureAnim(true);
        }
        UIManager.SetLabel(Name, warWarPetProvider.Name);
    }

    /// <summary>
    /// Computes the selected pet's combat value from level attributes, a star bonus and equipped
    /// items.
    /// </summary>
    void UpdateCombatValue()
    {
        var warWarPetProvider = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warWarPetProvider == null)
            return;
        int _level = WarPetData.GetWarPetLevelByGuid(CurId);
        // Level 0 or below is treated as 1, so a locked pet still finds a level row.
        if (_level <= 0)
        {
            _level = 1;
        }
        // The level row id is tabId * 1000 + level. For example, table id 12 at level 7 gives
        // 12007.
        var warWarPetLevelupProvider = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + _level);
        if (warWarPetLevelupProvider == null)
            return;
        var warWarPetRandomStarProvider = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        float starMultiPly = 0;
        if (starCount > 0)
        {
            // The loop does not stop at a match, so the last row matching starCount sets the
            // multiplier. The stored value is divided by 100 twice, so 1500 becomes 0.15.
            for (int i = 0; i < warWarPetRandomStarProvider.StarListLength; i++)
            {
                if (warWarPetRandomStarProvider.GetStarList(i) == starCount)
                    starMultiPly = (((float)warWarPetRandomStarProvider.GetAttributeMultiplierList(i)) / 100.0f)/100.0f;
            }
        }
        float combatValue = 0;
        for (int i = 0; i < warWarPetLevelupProvider.AttrValListLength; i++)
        {
            // A value of -1 marks an unused attribute entry and is skipped.
            if (warWarPetLevelupProvider.GetAttrValList(i) != -1)
            {
                var attr = FB_AttrPowerBaseProvider.Instance.GetDataById(warWarPetLevelupProvider.GetAttrIdList(i));
                if (attr != null)
                {
                    // 有星级影响属性时启用
                    if (starCount > 0)
                    {
                        // Value times Ratio, raised by the star multiplier. For example, 200 × 1.5
                        // = 300, and with 0.15 that becomes 345.
                        float tmpAttr = warWarPetLevelupProvider.GetAttrValList(i) * attr.Ratio;
                        tmpAttr += tmpAttr * starMultiPly;
                        combatValue += tmpAttr;
                    }
                    else
                    {
                        float tmpAttr = warWarPetLevelupProvider.GetAttrValList(i) * attr.Ratio;
                        combatValue += tmpAttr;
                    }
                }
            }
        }
        // Adds the combat value of each equipped item. The cast to long below drops the fraction.
        var guid = WarPetData.GetWarPetUnitByGuid(CurId);
        if (guid != null)
        {
            for (int i = 0; i < guid.EquipedList.Count; ++i)
            {
                combatValue += WarPetData.GetEquipCombat(guid.EquipedList[i]);
            }
        }
        CombatList.SetCombat((long)combatValue, false, true);
    }

    /// <summary>
    /// Refreshes the combat value and the slots only when CurId maps to a pet table row.
    /// </summary>
    void UpdateRightPanel()
    {
        var warWarPetProvider = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warWarPetProvider == null)
            return;
        UpdateCombatValue();
        InitEquipPanel();
    }

    #region 列表过滤
    /// <summary>
    /// Toggles the filter popup and points the sign down (180 degrees) while the popup is open.
    /// </summary>
    public void OnSelectListClick0()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        m_popListPanel.gameObject.SetActive(!m_popListPanel.gameObject.activeSelf);
        m_popListSign.transform.localRotation = m_popListPanel.gameObject.activeSelf ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(0, 0, 0);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }

    public void OnSelectListClick1()
    {
        OnSelectListClick((int)SelectWarPetType.ALL);
    }

    public void OnSelectListClick2()
    {
        OnSelectListClick((int)SelectWarPetType.GOLDEN);
    }

    public void OnSelectListClick3()
    {
        OnSelectListClick((int)SelectWarPetType.RED);
    }

    public void OnSelectListClick4()
    {
        OnSelectListClick((int)SelectWarPetType.ORANGE);
    }

    public void OnSelectListClick5()
    {
        OnSelectListClick((int)SelectWarPetType.PURPLE);
    }

    public void OnSelectListClick6()
    {
        OnSelectListClick((int)SelectWarPetType.BLUE);
    }

    /// <summary>
    /// Stores the index in CurrentIndex so that Init reapplies the filter, then closes the popup.
    /// </summary>
    private void OnSelectListClick(int index)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        CurrentIndex = index;
        SelectFunction(index);
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// Chooses the popup label string for the filter and then hides the non-matching pets. An
    /// unlisted index leaves strId at -1.
    /// </summary>
    void SelectFunction(int index)
    {
        SelectWarPetType selectNum = (SelectWarPetType)index;
        int strId = -1;
        switch (selectNum)
        {
            case SelectWarPetType.ALL:
                strId = 2001040;
                break;
            case SelectWarPetType.GOLDEN:
                strId = 2001041;
                break;
            case SelectWarPetType.RED:
                strId = 2001042;
                break;
            case SelectWarPetType.ORANGE:
                strId = 2001043;
                break;
            case SelectWarPetType.PURPLE:
                strId = 2001044;
                break;
            case SelectWarPetType.BLUE:
                strId = 2001045;
                break;
            case SelectWarPetType.WHITE:
                strId = 2001046;
                break;
            default: break;
        }
        UIManager.SetLabel(m_popListLabel, StrDictionary.GetClientDictionaryString(strId));
        SetHideAllState(index);
        WarPetUnitList.Reposition();
    }

    /// <summary>
    /// 0 shows every item. Any other value keeps only pets whose table Quality equals it. LockUnit
    /// items fail to parse and keep their current state.
    /// </summary>
    void SetHideAllState(int quality)
    {
        if (quality == 0)
        {
            for (int i = 0; i < WarPetUnitListTr.childCount; i++)
            {
                WarPetUnitListTr.GetChild(i).gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < WarPetUnitListTr.childCount; i++)
            {
                Transform child = WarPetUnitListTr.GetChild(i);
                int id = -1;
                if (int.TryParse(child.name, out id))
                {
                    if (quality == FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id)).Quality)
                    {
                        child.gameObject.SetActive(true);
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Recomputes the gate and refreshes red points by list position, using the same rules as Init
    /// but without rebuilding the items.
    /// </summary>
    private void UpdateRedPoint()
    {
        m_canShowEquipRedPointCount = 1;
        List<long> allEquipUnitGuid = WarPetData.GetWarPetTacticalStateData();
        for (int i = 0; i < allEquipUnitGuid.Count; i++)
        {
            if (allEquipUnitGuid[i] >= 0)
            {
                m_canShowEquipRedPointCount++;
            }
        }
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform child = WarPetUnitListTr.GetChild(i);
            int id = -1;
            if (int.TryParse(child.name, out id))
            {
                SetUnitRedPoint(child, id, i < m_canShowEquipRedPointCount);
            }
        }
    }
    #endregion

    private bool IsSelect(long id)
    {
        return Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == id;
    }

    /// <summary>
    /// Chooses the label string by whether the selected pet has any stars.
    /// </summary>
    void SetWarPetStar()
    {
        if (CurId < 0)
            return;
        UIManager.SetLabel(m_JieLabel, StrDictionary.GetClientDictionaryString(WarPetData.GetWarPetStarCountByGuid(CurId) > 0 ? 30008018 : 30008017));
    }

    #region 装备列表
    /// <summary>
    /// Both arguments are unused. Any strengthen or star success refreshes the right panel and the
    /// strengthen red point.
    /// </summary>
    void OnStrengthenOrStarUpgradeSucess(int type, bool isLevelUp)
    {
        UpdateRightPanel();
        CheckStrengthenBtnRedPoint();
    }

    /// <summary>
    /// Closes the bag only if it is open. The effects are hidden at once, and the panel object is
    /// deactivated by the close callback after the animation.
    /// </summary>
    private void OnEventCloseBagPanel()
    {
        if (m_isShowingEquipBag)
        {
            UIAnimationUtil.CommonCloseUI(BagPanel, OnCloseBagPanel, null);
            for (int i = 0; i < BagEquipEffect.Length; ++i)
            {
                BagEquipEffect[i].SetActive(false);
                BagEquipEffectNormal[i].SetActive(false);
            }
            m_isShowingEquipBag = false;
        }
    }

    /// <summary>
    /// Handler for equip and unequip events.
    /// </summary>
    public void UpdatePanelOnEquipOrUnEquip(int component, bool isUnEquip)
    {
        UpdateRightPanel();
        if (m_isShowingEquipBag)
        {
            // Checked before the refresh: true only if all five bag slots were already filled.
            bool showEquipEffect = true;
            for (int i = 0; i < BagEquipList.Length; ++i)
            {
                if (BagEquipList[i].Item == null)
                {
                    showEquipEffect = false;
                    break;
                }
            }
            // An equip (not unequip) into a component above 0 plays a burst effect on that slot,
            // at index component - 1.
            if(!isUnEquip && component > 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_zs_02", BagEquipList[component - 1].gameObject, 0, "WS_UI_zs_02", 1000);
            }
            ResetBagEquipPanel(true, component);
            ResetBagItemPanel();
            // Going from fewer than five filled slots to five or more switches every slot to its
            // steady effect after a delay.
            if (!showEquipEffect)
            {
                var combatPetData = WarPetData.GetWarPetUnitByGuid(CurId);
                if (combatPetData != null && combatPetData.EquipedList.Count >= MAXCOMPONENT)
                {
                    StartCoroutineManager.inst.StartCoroutine(ShowBagActiveEffect());
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.396 seconds, then swaps every burst effect for the steady one.
    /// </summary>
    IEnumerator ShowBagActiveEffect()
    {
        yield return new WaitForSeconds(0.396f);
        for (int i = 0; i < BagEquipEffect.Length; ++i)
        {
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i].SetActive(true);
        }
    }

    public void OnClickBagBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowBagPanel();
    }
    //装备分解
    public void OnClickDecomposeBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (UIManager.GetUIByUIInfo(UIInfo.CombatPetEquipStrengthenUI) != null)
        {
            return;
        }
        if (UIManager.GetUIByUIInfo(UIInfo.CombatPetEquipDecomposeUI) == null)
        {
            UIManager.ShowUI(UIInfo.CombatPetEquipDecomposeUI);
        }
    }
    //装备强化
    public void OnClickStrengthenBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (UIManager.GetUIByUIInfo(UIInfo.CombatPetEquipDecomposeUI) != null)
        {
            return;
        }
        else
        {
            if (UIManager.GetUIByUIInfo(UIInfo.CombatPetEquipStrengthenUI) == null)
            {
                UIManager.ShowUI(UIInfo.CombatPetEquipStrengthenUI);
            }
        }
    }

    /// <summary>
    /// Opens the bag once; repeated calls while it is open return early.
    /// </summary>
    private void ShowBagPanel()
    {
        if (m_isShowingEquipBag)
        {
            return;
        }
        m_isShowingEquipBag = true;
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.CommonShowUIType.ChangeY3X0, BagPanel);

        // Clears both filters and shows the labels from the option children named "-1".
        QualityMask = (int)ItemQualityType.None;
        StarMask = -1;
        UIManager.SetLabel(BagQuality, (QualityMaskList.Find((-1).ToString()).Find("Label")).GetComponent<UILabel>().text);
        UIManager.SetLabel(BagStarCount, (StarMaskList.Find((-1).ToString()).Find("Label")).GetComponent<UILabel>().text);
        InitBagItemList();
        // The non-event path delays the slot effects through a coroutine, and equipSlot -1 puts
        // ShowBagEffect in reset mode.
        ResetBagEquipPanel(false);
        ResetBagItemPanel();

        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);

        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);

        UIManager.SetLabel(BagDesc, ChatTool.SetTextColor(ColorManager.UITextColor[(int)ColorManager.EUITextColor.GREY_O],
                                        StrDictionary.GetClientDictionaryString(30010031)));
    }

    /// <summary>
    /// Makes sure there are at least 500 bag cells. ResetBagItemPanel fills only existing cells, so
    /// entries past the cell count are not shown.
    /// </summary>
    private void InitBagItemList()
    {
        for (int i = 0; i < 500; ++i)
        {
            if (i >= BagItemList.transform.childCount)
            {
                GameObject.Instantiate(BagItemUnit, BagItemList.transform);
            }
        }
    }

    /// <summary>
    /// Fills the five bag slots with the items equipped on CurId. A pet with no data leaves the
    /// slots unchanged.
    /// </summary>
    private void ResetBagEquipPanel(bool isEvent = false, int equipSlot = -1)
    {
        var combatPetData = WarPetData.GetWarPetUnitByGuid(CurId);
        if (combatPetData == null)
            return;
        for (int i = 0; i < BagEquipList.Length; ++i)
        {
            Shark.SMDWarPetEquipData cpEquipData = null;
            if (combatPetData != null)
            {
                // An item is matched to slot i by its table Component - 1, and the first match
                // wins. The same matching is used in InitEquipPanel.
                for (int j = 0; j < combatPetData.EquipedList.Count; ++j)
                {
                    Shark.SMDWarPetEquipData petEquipData = combatPetData.EquipedList[j];
                    Shark.FB_WarPetEquip equip = FB_WarPetEquipProvider.Instance.GetDataById(petEquipData.TabId);
                    if (equip != null && equip.Component > 0 && equip.Component - 1 == i)
                    {
                        cpEquipData = petEquipData;
                        break;
                    }
                }
            }
            BagEquipList[i].SetItem(cpEquipData, CurId, i + 1, OnSelectCompoent);
            BagEquipList[i].IsShowBtn(true);
            BagEquipList[i].IsEquiped(true);
            BagEquipList[i].SetUnEquipDoubleClick();
        }
        // Events update the effects immediately; opening the bag waits 0.1 seconds first.
        if (!isEvent)
        {
            AddAndProcessCoroutine(ShowEffect(equipSlot));
        }
        else
        {
            ShowBagEffect(equipSlot);
        }
    }

    private IEnumerator ShowEffect(int equipId = -1)
    {
        yield return new WaitForSeconds(0.1f);
        ShowBagEffect(equipId);
    }

    /// <summary>
    /// equipSlot below 0 gives reset mode, with the steady effect on each filled slot. Otherwise
    /// slot equipSlot - 1 gets the burst and the others get the steady effect. For example, 3
    /// targets index 2, and 0 targets no slot.
    /// </summary>
    private void ShowBagEffect(int equipSlot = -1)
    {
        int index = equipSlot - 1;
        bool IsExistEquip = false;
        bool IsResetActiveEffect = equipSlot < 0;
        for (int i = 0; i < BagEquipList.Length; ++i)
        {
            IsExistEquip = BagEquipList[i].Item != null;
            if (IsResetActiveEffect)
            {
                BagEquipEffectNormal[i].SetActive(IsExistEquip);
                BagEquipEffect[i].SetActive(false);
            }
            else
            { 
                if (index == i)
                {
                    BagEquipEffect[i].SetActive(IsExistEquip);
                    BagEquipEffectNormal[i].SetActive(false);
                }
                else
                {
                    BagEquipEffect[i].SetActive(false);
                    BagEquipEffectNormal[i].SetActive(IsExistEquip);
                }
            }
        }
    }

    /// <summary>
    /// Records the clicked bag slot's component and re-sorts the bag list so that matching items
    /// come first.
    /// </summary>
    public void OnSelectCompoent(int nComponent)
    {
        CurSelectComponent = nComponent;
        ResetBagItemPanel();
    }

    /// <summary>
    /// Rebuilds the filtered and sorted bag list and writes it into the pooled cells. Cells past
    /// the list get null.
    /// </summary>
    private void ResetBagItemPanel()
    {
        var combatPetData = WarPetData.GetWarPetUnitByGuid(CurId);
        if (combatPetData == null)
            return;
        BagList.Clear();
        for (int i = 0; i < WarPetData.BagEquipList.Count; ++i)
        {
            Shark.SMDWarPetEquipData petEquipData = WarPetData.BagEquipList[i];
            Shark.FB_WarPetEquip equip = FB_WarPetEquipProvider.Instance.GetDataById(petEquipData.TabId);
            // Items whose table Component is negative are never listed.
            if (equip.Component < 0)
                continue;
            if (QualityMask > 0 && QualityMask != (int)equip.Quality)
                continue;
            // The star filter compares against the item instance's Component field.
            if (StarMask > 0 && StarMask != petEquipData.Component)
                continue;
            BagList.Add(petEquipData);
        }
        BagList.Sort(SortBagItem);

        for (int i = 0; i < BagItemList.transform.childCount; ++i)
        {
            Shark.SMDWarPetEquipData equipData = null;
            if (i < BagList.Count)
                equipData = BagList[i];
            CombatPetItemCtrl ctrl = CheckAndAddComp<CombatPetItemCtrl>(BagItemList.transform.GetChild(i).gameObject);
            if (ctrl != null)
            {
                ctrl.SetItem(equipData, CurId);
                ctrl.IsShowBtn(true);
                ctrl.IsEquiped(false);
                ctrl.SetSelectComponent(CurSelectComponent);
                ctrl.SetEquipDoubleClick();
            }
        }

        BagItemList.ResetPosition();
    }

    public void OnCloseBagPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIAnimationUtil.CommonCloseUI(BagPanel, OnCloseBagPanel, null);
        for (int i = 0; i < BagEquipEffect.Length; ++i)
        {
            BagEquipEffect[i].SetActive(false);
            BagEquipEffectNormal[i].SetActive(false);
        }
        m_isShowingEquipBag = false;
    }

    private void OnCloseBagPanel()
    {
        BagPanel.SetActive(false);
    }

    public void OnShowQualityBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SelectQualityPanel.SetActive(true);
        m_qualityArrow.SetActive(false);
        m_qualityArrowOpened.SetActive(true);
        QualityScrollView.ResetPosition();
    }

    /// <summary>
    /// The option's name is parsed as the mask. If parsing fails, TryParse leaves 0, which turns
    /// the filter off.
    /// </summary>
    public void OnQualityBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int mask = -1;
        int.TryParse(go.name, out mask);
        QualityMask = mask;
        ResetBagItemPanel();
        Transform child = go.transform.Find("Label");
        if (child != null)
        {
            UIManager.SetLabel(BagQuality, child.GetComponent<UILabel>().text);
        }
        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);
    }

    public void OnCloseQualityBtnClick()
    {
        SelectQualityPanel.SetActive(false);
        m_qualityArrow.SetActive(true);
        m_qualityArrowOpened.SetActive(false);
    }

    public void OnShowStarCountBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SelectStartCountPanel.SetActive(true);
        m_starArrow.SetActive(false);
        m_starArrowOpened.SetActive(true);
        StarScrollView.ResetPosition();
    }

    public void OnStarCountBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int mask = -1;
        int.TryParse(go.name, out mask);
        StarMask = mask;
        ResetBagItemPanel();
        Transform child = go.transform.Find("Label");
        if (child != null)
        {
            UIManager.SetLabel(BagStarCount, child.GetComponent<UILabel>().text);
        }
        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);
    }

    public void OnCloseStarCountBtnClick()
    {
        SelectStartCountPanel.SetActive(false);
        m_starArrow.SetActive(true);
        m_starArrowOpened.SetActive(false);
    }

    /// <summary>
    /// Orders the bag list. Items without a table row go last, the selected component goes first,
    /// then higher quality first, then lower instance Component, then higher strengthen level, then
    /// lower table Component.
    /// </summary>
    private int SortBagItem(SMDWarPetEquipData vItem1, SMDWarPetEquipData vItem2)
    {
        Shark.FB_WarPetEquip equip1 = FB_WarPetEquipProvider.Instance.GetDataById(vItem1.TabId);
        if (equip1 == null)
            return 1;
        Shark.FB_WarPetEquip equip2 = FB_WarPetEquipProvider.Instance.GetDataById(vItem2.TabId);
        if (equip2 == null)
            return -1;

        if (CurSelectComponent > 0 && equip1.Component != equip2.Component)
        {
            // Applies only when a component is selected. With component 2 selected, an item of
            // component 2 sorts before one of component 4.
            if (equip1.Component == CurSelectComponent)
                return -1;
            if (equip2.Component == CurSelectComponent)
                return 1;
        }

        if (equip1.Quality != equip2.Quality)
        {
            if (equip1.Quality > equip2.Quality)
                return -1;
            return 1;
        }

        if (vItem1.Component != vItem2.Component)
        {
            if (vItem1.Component > vItem2.Component)
                return 1;
            return -1;
        }

        if (vItem1.StrengthenLevel != vItem2.StrengthenLevel)
        {
            if (vItem1.StrengthenLevel > vItem2.StrengthenLevel)
                return -1;
            return 1;
        }

        if (equip1.Component != equip2.Component)
        {
            if (equip1.Component > equip2.Component)
                return 1;
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Fills the right-panel slots for CurId and shows the effect only on filled slots. Clicking
    /// any slot opens the bag through OnNullBtnClick.
    /// </summary>
    void InitEquipPanel()
    {
        var combatPetData = WarPetData.GetWarPetUnitByGuid(CurId);
        if (combatPetData == null)
            return;
        for (int i = 0; i < EquipList.Length; ++i)
        {
            Shark.SMDWarPetEquipData cpEquipData = null;
            if (combatPetData != null)
            {
                for (int j = 0; j < combatPetData.EquipedList.Count; ++j)
                {
                    Shark.SMDWarPetEquipData petEquipData = combatPetData.EquipedList[j];
                    Shark.FB_WarPetEquip equip = FB_WarPetEquipProvider.Instance.GetDataById(petEquipData.TabId);
                    if (equip != null && equip.Component > 0 && equip.Component - 1 == i)
                    {
                        cpEquipData = petEquipData;
                        break;
                    }
                }
            }
            EquipList[i].SetItem(cpEquipData, CurId, i + 1, OnNullBtnClick);
            EquipList[i].IsShowBtn(true);
            EquipList[i].IsEquiped(true);
            EquipEffect[i].SetActive(cpEquipData != null);
        }
    }

    private void OnNullBtnClick(int nComponent)
    {
        ShowBagPanel();
    }

    /// <summary>
    /// True when the pet has fewer than five items and the bag holds an item for a missing
    /// component. It is also true when a bag item outranks, by equipment combat, the equipped item
    /// with the same table Component whose Guid differs from the pet's. An unknown guid gives
    /// false.
    /// </summary>
    public bool CanTargetWarPetEquip(long guid)
    {
        var combatPetData = WarPetData.GetWarPetUnitByGuid(guid);
        if (combatPetData != null)
        {
            if (combatPetData.EquipedList.Count < MAXCOMPONENT)
            {
                // The missing-component check uses the instance Component field, through
                // CurWatPetEquipedIsContainTargetComponent.
                for (int i = 1; i <= MAXCOMPONENT; ++i)
                {
                    if (!CurWatPetEquipedIsContainTargetComponent(combatPetData, i))
                    {
                        for (int j = 0; j < WarPetData.BagEquipList.Count; ++j)
                        {
                            if (WarPetData.BagEquipList[j].Component == i)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            for (int j = 0; j < WarPetData.BagEquipList.Count; ++j)
            {
                Shark.SMDWarPetEquipData targetEquip = null;
                Shark.FB_WarPetEquip targetEquipProvider = null;
                for (int i = 0; i < combatPetData.EquipedList.Count; ++i)
                {
                    targetEquipProvider = FB_WarPetEquipProvider.Instance.GetDataById(combatPetData.EquipedList[i].TabId);
                    if (targetEquipProvider != null && targetEquipProvider.Component == WarPetData.BagEquipList[j].Component)
                    {
                        targetEquip = combatPetData.EquipedList[i];
                        break;
                    }
                }
                if (targetEquip != null && targetEquip.Guid != combatPetData.Guid && WarPetData.GetEquipCombat(targetEquip) < WarPetData.GetEquipCombat(WarPetData.BagEquipList[j]))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the same two tests as CanTargetWarPetEquip, but for CurId. It runs them only when the
    /// last clicked item shows its red point; otherwise the bag button's red point is hidden.
    /// </summary>
    public void CheckBagBtnRedPoint()
    {
        bool isShowRedPoint = false;
        if (lastSelect != null)
        {
            Transform child = lastSelect.transform.Find("RedPoint");
            if (child != null && child.gameObject.activeSelf)
            {
                var combatPetData = WarPetData.GetWarPetUnitByGuid(CurId);
                if (combatPetData != null)
                {
                    if (combatPetData.EquipedList.Count < MAXCOMPONENT)
                    {
                        for (int i = 1; i <= MAXCOMPONENT; ++i)
                        {
                            if (!CurWatPetEquipedIsContainTargetComponent(combatPetData, i))
                            {
                                for (int j = 0; j < WarPetData.BagEquipList.Count; ++j)
                                {
                                    if (WarPetData.BagEquipList[j].Component == i)
                                    {
                                        isShowRedPoint = true;
                                    }
                                }
                            }
                        }
                    }

                    for (int j = 0; j < WarPetData.BagEquipList.Count; ++j)
                    {
                        Shark.SMDWarPetEquipData targetEquip = null;
                        Shark.FB_WarPetEquip targetEquipProvider = null;
                        for (int i = 0; i < combatPetData.EquipedList.Count; ++i)
                        {
                            targetEquipProvider = FB_WarPetEquipProvider.Instance.GetDataById(combatPetData.EquipedList[i].TabId);
                            if (targetEquipProvider != null && targetEquipProvider.Component == WarPetData.BagEquipList[j].Component)
                            {
                                targetEquip = combatPetData.EquipedList[i];
                                break;
                            }
                        }
                        if (targetEquip != null && targetEquip.Guid != combatPetData.Guid && WarPetData.GetEquipCombat(targetEquip) < WarPetData.GetEquipCombat(WarPetData.BagEquipList[j]))
                        {
                            isShowRedPoint = true;
                        }
                    }
                }
            }
        }
        m_bagBtnRedPoint.SetActive(isShowRedPoint);
    }

    /// <summary>
    /// Matches on the instance Component field, not on the table row.
    /// </summary>
    private bool CurWatPetEquipedIsContainTargetComponent(Shark.SMDWarPetData data, int targetComponent)
    {
        for (int i = 0; i < data.EquipedList.Count; ++i)
        {
            if (data.EquipedList[i].Component == targetComponent)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Lit when either a strengthen or a star upgrade is available.
    /// </summary>
    private void CheckStrengthenBtnRedPoint()
    {
        m_strengthenBtnRedPoint.SetActive(WarPetData.CanShowWarPetEquipStrengthenRedPoint() || WarPetData.CanShowWarPetEquipStarUpgradeRedPoint());
    }

    /// <summary>
    /// Also bound to Event_RedPoint_WarPetTab, so one event refreshes the list, bag and strengthen
    /// red points together.
    /// </summary>
    private void CheckBtnsRedPoint()
    {
        UpdateRedPoint();
        CheckBagBtnRedPoint();
        CheckStrengthenBtnRedPoint();
    }
    #endregion

    /// <summary>
    /// Opens the world server UI, and only after it has opened fires the event that selects the
    /// activity.
    /// </summary>
    public void OnGetPathBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIInfo.WorldServerUI,(vSucc,vParam)=> 
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnOpenWorldServerUI, (int)SpecailActivitys.ZHANCHONGCHOUTU);
        });
    }
}
