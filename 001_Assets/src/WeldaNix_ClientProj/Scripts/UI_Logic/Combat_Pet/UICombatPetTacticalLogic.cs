/*
 * Drives a two-sided formation panel for combat pets. The left side shows five formation slots,
 * each locked, empty or holding a pet, and the right side shows the formation's level, experience,
 * four attribute values and stars. InitBing binds widgets from the attribute list by fixed index
 * and wires the buttons. After that, UpdateLeftPanel and UpdateRightAttrPanel redraw everything
 * from WarPetData, both on enable and whenever the two registered events fire. Button handlers
 * check backpack counts locally and then send requests to the server instead of changing state
 * themselves. Auto level-up is a flag that makes Update send a level-up request on each call until
 * the consumable runs out or the panel switches to advancement mode.
 */
using Shark;
using System;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using UnityEngine.UI;

public class CombatPetTacticalLogic : ComponentBase
{
    #region Data

    /// <summary>
    /// Read through GameManager on every access rather than cached, so each refresh sees the
    /// current pool data.
    /// </summary>
    private WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }

    /// <summary>
    /// Set when slot 1 is found locked during a non-event refresh. The next refresh that finds slot
    /// 1 empty shows the "unlocked" tip once and clears it.
    /// </summary>
    bool isUnLockItem = false;
    /// <summary>
    /// Computed once in InitBing and passed to every UIItemCtrl.ChangeItem call in this panel.
    /// </summary>
    private int m_ItemBitNum = 0;
    /// <summary>
    /// Formation level seen by the last right-panel refresh. An event refresh that finds a higher
    /// level plays the level-up or advancement effect on the center icon.
    /// </summary>
    private int EffectLastLevel = 0;
    /// <summary>
    /// Level recorded just before a level-up request is sent. An event refresh with a higher level
    /// replays the progress and attribute effects.
    /// </summary>
    private int LastLevel = 0;
    /// <summary>
    /// Four parents taken from the first four children of m_EffectRoot, each holding one instance
    /// of m_EffectPrefab that is toggled to replay it.
    /// </summary>
    private Transform[] AttrEffectParentArr = new Transform[4];
    private GameObject[] AttrEffectArr = new GameObject[4];
    /// <summary>
    /// Slot index that the next go-down request targets. It is set by AddBtnClick or OfftnClick and
    /// read by GoInBattleItemClick.
    /// </summary>
    private int CurSelectIndex = 0;
    /// <summary>
    /// While true, Update calls LevelUpBtnClick each time it runs.
    /// </summary>
    private bool IsAutoAddExp = false;
    /// <summary>
    /// Set elsewhere before the panel opens. When true at Awake, the unlock panel opens if slot 1
    /// is locked. OnDisable clears it so it applies to one opening only.
    /// </summary>
    public static bool ShowLockItemPanel = false;

    #region Tactical

    /// <summary>
    /// Current and next-level values for the four attributes. Each pair comes from one child row of
    /// m_AttrRoot: child 0 is the current value and child 1 the next value.
    /// </summary>
    private UILabel[] m_AttrValueList = new UILabel[4];
    private UILabel[] m_NextAttrValueList = new UILabel[4];
    private GameObject[] m_NextAttrObjList = new GameObject[4];
    /// <summary>
    /// One entry per formation slot, in the order of attribute objects 2 to 6. Slot indices
    /// elsewhere in this class index this list.
    /// </summary>
    private List<TacticalItem> m_TacticalItems = new List<TacticalItem>();

    #endregion

    #region UI

    private GameObject m_LeftTweenRoot;
    private GameObject m_RightTweenRoot;

    private GameObject m_UnLockPanel;
    private GameObject m_ItemObj;

    private GameObject m_WarPetListPanel;
    private GameObject m_NormalAttrPanel;
    private GameObject m_TacticalCenterPanel;
    private GameObject m_StarRoot;
    private GameObject m_AttrRoot;
    private GameObject m_SquareItem;
    private GameObject m_MaxIcon;
    private GameObject m_EffectRoot;
    private GameObject m_EffectPrefab;
    private GameObject m_LevelUpRedPoint;
    private GameObject m_AutoLevelUpRedPoint;
    private GameObject m_CenterEffect;
    private GameObject m_JinDuTiaoEffect;
    private GameObject m_JinJieRedPoint;
    private GameObject m_ItemBg;
    private GameObject m_MiddleEffectRoot;
    private GameObject m_TunShiBtnEffect;
    private GameObject m_ItemEffectRoot;

    private GameObject m_WarPetItem;
    private UIGrid m_SelectGrid;
    private Transform m_SelectGridTr;
    private UIScrollView m_SelectSc;
    private UILabel m_NormalAttrLabel;
    private UILabel m_CenterActiveLabel;
    private UILabel m_JieLabel;
    private UILabel m_TitleLabel;

    private UIProgressBar m_ExProgressBar;
    private UILabel m_ExpProgressValue;
    private UIButton m_LevelUpBtn;
    private UIButton m_LevelUpBtn2;
    private UIButton m_AutoLevelUpBtn;
    private UIButton m_StopAutoLevelUpBtn;
    private UIButton m_JinJieBtn;
    private GameObject m_JinDuTiaoEffect2;
    private GrayUISprite m_CenterIcon;

    #endregion

    #endregion

    #region UI

    /// <summary>
    /// Widgets are bound before OnEnable is called directly, because the refresh methods
    /// dereference every bound field.
    /// </summary>
    public override void Awake()
    {
        InitBing();
        OnEnable();

        // ShowUnLockTacticalPanel reads slot 1 of the state list, so this path needs at least two
        // slots in the data.
        if (ShowLockItemPanel == true)
        {
            ShowUnLockTacticalPanel();
        }

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Redraws both sides and then subscribes them to the update events. Event calls pass true for
    /// isUpdate, which enables the level-up effects and the unlock tip.
    /// </summary>
    public override void OnEnable()
    {
        UpdateLeftPanel();
        UpdateRightAttrPanel();

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateTacticalLeftPanel, UpdateLeftPanel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateTacticalRightPanel, UpdateRightAttrPanel);

        UIManager.AddCacheUIInfoToUI(585, 5);
    }

    /// <summary>
    /// Undoes OnEnable's subscriptions and resets per-opening state. Stopping auto level-up here
    /// also restores the manual buttons for the next opening.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateTacticalLeftPanel, UpdateLeftPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateTacticalRightPanel, UpdateRightAttrPanel);

        // The attribute effects are hidden so that a reopened panel does not show a leftover
        // burst.
        for (int i = 0; i < AttrEffectArr.Length; i++)
        {
            AttrEffectArr[i].SetActive(false);
        }

        if (m_ItemEffectRoot != null)
        {
            if (m_ItemEffectRoot.activeSelf)
            {
                m_ItemEffectRoot.SetActive(false);
            }
        }

        ShowLockItemPanel = false;

        if (IsAutoAddExp == true)
        {
            StopAutoAddExpBtnClick();
        }

        m_JinDuTiaoEffect2.SetActive(false);
    }

    /// <summary>
    /// Auto level-up is polled here. LevelUpBtnClick itself turns the flag off when the consumable
    /// count reaches zero.
    /// </summary>
    public override void Update()
    {
        if (IsAutoAddExp == true)
        {
            LevelUpBtnClick();
        }
    }

    /// <summary>
    /// Binds fields by fixed position in the attribute list, so reordering objects, labels or
    /// buttons in that list breaks the bindings. Objects 0 to 32, labels 0 to 4 and buttons 0 to 11
    /// are used.
    /// </summary>
    private void InitBing()
    {
        AttributeList attr = GetAttrList();
        m_LeftTweenRoot = attr.m_lstGameObj[0];
        m_RightTweenRoot = attr.m_lstGameObj[1];

        m_TacticalItems.Add(CheckAndAddComp<TacticalItem>(attr.m_lstGameObj[2]));
        m_TacticalItems.Add(CheckAndAddComp<TacticalItem>(attr.m_lstGameObj[3]));
        m_TacticalItems.Add(CheckAndAddComp<TacticalItem>(attr.m_lstGameObj[4]));
        m_TacticalItems.Add(CheckAndAddComp<TacticalItem>(attr.m_lstGameObj[5]));
        m_TacticalItems.Add(CheckAndAddComp<TacticalItem>(attr.m_lstGameObj[6]));

        m_UnLockPanel = attr.m_lstGameObj[7];
        m_ItemObj = attr.m_lstGameObj[8];

        m_WarPetListPanel = attr.m_lstGameObj[9];
        m_SelectGrid = attr.m_lstGameObj[10].GetComponent<UIGrid>();
        m_SelectGridTr = m_SelectGrid.transform;
        m_WarPetItem = attr.m_lstGameObj[11];

        m_NormalAttrPanel = attr.m_lstGameObj[12];
        m_TacticalCenterPanel = attr.m_lstGameObj[13];

        m_StarRoot = attr.m_lstGameObj[14];
        m_AttrRoot = attr.m_lstGameObj[15];
        m_SquareItem = attr.m_lstGameObj[16];
        m_ExProgressBar = attr.m_lstGameObj[17].GetComponent<UIProgressBar>();
        m_CenterIcon = attr.m_lstGameObj[18].GetComponent<GrayUISprite>();
        m_MaxIcon = attr.m_lstGameObj[19];
        m_EffectRoot = attr.m_lstGameObj[20];
        m_EffectPrefab = attr.m_lstGameObj[21];
        m_LevelUpRedPoint = attr.m_lstGameObj[22];
        m_AutoLevelUpRedPoint = attr.m_lstGameObj[23];
        m_CenterEffect = attr.m_lstGameObj[24];
        m_JinDuTiaoEffect = attr.m_lstGameObj[25];
        m_JinJieRedPoint = attr.m_lstGameObj[26];
        m_ItemBg = attr.m_lstGameObj[27];
        m_MiddleEffectRoot = attr.m_lstGameObj[28];
        m_SelectSc = attr.m_lstGameObj[29].GetComponent<UIScrollView>();
        m_TunShiBtnEffect = attr.m_lstGameObj[30];
        m_ItemEffectRoot = attr.m_lstGameObj[31];

        m_JinDuTiaoEffect2 = attr.m_lstGameObj[32];

        // m_EffectRoot needs at least four children. Each gets its own effect instance, created
        // hidden.
        Transform tr = m_EffectRoot.transform;
        for (int i = 0; i < AttrEffectParentArr.Length; i++)
        {
            AttrEffectParentArr[i] = tr.GetChild(i);
            AttrEffectArr[i] = GameObject.Instantiate(m_EffectPrefab, AttrEffectParentArr[i]);
            AttrEffectArr[i].SetActive(false);
        }

        // Every child row of m_AttrRoot fills one slot of the four-element label arrays, so the
        // root may hold at most four rows, each with at least two children.
        Transform tr1 = m_AttrRoot.transform;
        for (int i = 0; i < tr1.childCount; i++)
        {
            Transform tr2 = tr1.GetChild(i);
            m_AttrValueList[i] = tr2.GetChild(0).GetComponent<UILabel>();
            m_NextAttrValueList[i] = tr2.GetChild(1).GetComponent<UILabel>();
            m_NextAttrObjList[i] = tr2.GetChild(1).gameObject;
        }

        m_NormalAttrLabel = attr.m_lstLabel[0];
        m_CenterActiveLabel = attr.m_lstLabel[1];
        m_ExpProgressValue = attr.m_lstLabel[2];
        m_JieLabel = attr.m_lstLabel[3];
        m_TitleLabel = attr.m_lstLabel[4];

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUnLockPanel));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(ActiveTacticalBtnClick));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(ZhenLingBtnClick));
        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(CloseSelectWarPetPanel));
        attr.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseAttrPanel));
        attr.m_lstUIButton[5].onClick.Add(new EventDelegate(TacticalCenterClick));
        attr.m_lstUIButton[6].onClick.Add(new EventDelegate(CloseCenterAttrPanel));
        m_LevelUpBtn = attr.m_lstUIButton[7];
        m_LevelUpBtn.onClick.Add(new EventDelegate(LevelUpBtnClick));

        m_AutoLevelUpBtn = attr.m_lstUIButton[8];
        m_AutoLevelUpBtn.onClick.Add(new EventDelegate(AutoAddExpBtnClick));

        m_StopAutoLevelUpBtn = attr.m_lstUIButton[9];
        m_StopAutoLevelUpBtn.onClick.Add(new EventDelegate(StopAutoAddExpBtnClick));
        // Button 10 is only shown and hidden by the auto level-up handlers. No click handler is
        // attached to it here.
        m_LevelUpBtn2 = attr.m_lstUIButton[10];

        m_JinJieBtn = attr.m_lstUIButton[11];
        m_JinJieBtn.onClick.Add(new EventDelegate(JinJieBtnClick));

        // Slide-in animations for the two halves, offset by -200 and 280 over 0.3 seconds.
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200, 0.3f);
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280, 0.3f);

        m_ItemBitNum = Utils.GetBitNumOfItemShowTypeList(2001);

        // Seeds LastLevel so the first event refresh compares against the level at open time.
        LastLevel = WarPetData.GetTacticalLevel();
    }

    /// <summary>
    /// Writes the unlock requirement on each slot. For slot i it takes config row 16000 + i + 1,
    /// divides its Param by 100 and adds the formation tier plus one when all five slots hold
    /// quality-5 pets. For example, Param 300 at level 17 gives 3 + (16 / 8) = 5, or 6 with five
    /// such pets.
    /// </summary>
    private void InitTacticalItemsNeedValue()
    {
        // Integer division truncates toward zero, so levels 0 to 8 give 0, levels 9 to 16 give 1,
        // and so on. This is the same tier used by SetTacticalStar.
        int addValue = (WarPetData.GetTacticalLevel() - 1) / 8;

        int addValue2 = 0;
        if (GetGetWarPetTacticalActiveCount() == 5)
        {
            addValue2 = 1;
        }

        for (int i = 0; i < m_TacticalItems.Count; i++)
        {
            FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(16000 + i + 1);
            float unlockValue = config.Param / 100f;
            unlockValue += addValue;
            unlockValue += addValue2;
            m_TacticalItems[i].SetUnLockLabel(
                StrDictionary.GetClientDictionaryString(30008161, unlockValue)
            );
        }
    }

    #region Left

    /// <summary>
    /// Reads the slot state list, where -1 means locked, 0 means unlocked but empty and a positive
    /// value is the guid of the pet placed there. Each slot widget is set to match. isUpdate is
    /// false on enable and true from the left-panel event.
    /// </summary>
    private void UpdateLeftPanel(bool isUpdate = false)
    {
        InitTacticalItemsNeedValue();

        List<long> guidLst = WarPetData.GetWarPetTacticalStateData();
        // An empty state list marks all five slot widgets as locked and clickable to open the
        // unlock panel.
        if (guidLst.Count == 0)
        {
            for (int i = 0; i < m_TacticalItems.Count; i++)
            {
                m_TacticalItems[i].SetLockState(false);
                m_TacticalItems[i].m_LockItem.onClick.Add(new EventDelegate(LockItemClick));
            }
        }
        else
        {
            // Items are indexed by state position, so the state list may not be longer than the
            // five slot widgets.
            for (int i = 0; i < guidLst.Count; i++)
            {
                m_TacticalItems[i].SetRedPoint(false);

                if (guidLst[i] == -1)
                {
                    m_TacticalItems[i].SetLockState(false);

                    // Only slot 1 gets a clickable lock. Other locked slots stay plain locked
                    // widgets.
                    if (i == 1)
                    {
                        if (isUpdate == false)
                        {
                            isUnLockItem = true;
                        }
                        
                        m_TacticalItems[i].SetLockState(true);
                        m_TacticalItems[i].m_LockItem.onClick.Add(new EventDelegate(LockItemClick));
                    }
                }
                else if (guidLst[i] == 0)
                {
                    if (i == 1 && isUnLockItem == true)
                    {
                        MessageTipManager.ShowTips(30008222);

                        isUnLockItem = false;
                    }

                    m_TacticalItems[i].SetUnLockState();
                    // The slot index is stored in the button name because AddBtnClick only
                    // receives the GameObject and parses the index back from it.
                    m_TacticalItems[i].m_AddBtn.gameObject.name = i.ToString();
                    UIEventListener.Get(m_TacticalItems[i].m_AddBtn.gameObject).onClick = AddBtnClick;
                }
                else if (guidLst[i] > 0)
                {
                    m_TacticalItems[i].SetUnitState(isUpdate);
                    UIEventListener.Get(m_TacticalItems[i].m_OffBtn.gameObject).onClick = OfftnClick;
                    // The guid is mapped to its table id to fetch the base row that SetUnit
                    // displays.
                    FB_WarPetBase data = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guidLst[i]));
                    m_TacticalItems[i].SetUnit(data, guidLst[i], i);
                }
            }
        }

        // GetCenterLockCount is 1 when any slot holds a pet, so the center icon is coloured and
        // its effect shown only while at least one pet is placed.
        if (GetCenterLockCount() > 0)
        {
            m_CenterEffect.SetActive(true);
            m_CenterIcon.ClearGray();
        }
        else
        {
            m_CenterIcon.SetGray();
            m_CenterEffect.SetActive(false);
        }
    }

    private void LockItemClick()
    {
        ShowUnLockPanel();
    }

    /// <summary>
    /// The item shown here and its need count of 2 match the check in ActiveTacticalBtnClick, so
    /// the panel shows the player's count against the requirement.
    /// </summary>
    private void ShowUnLockPanel()
    {
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.PopType.Type_2, m_UnLockPanel.gameObject);

        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(m_ItemObj);
        CItem item = new CItem();
        item.ItemId = 109200006;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200006);
        itemCtrl.SetNeedCount(2, true);
        itemCtrl.ChangeItem(item, m_ItemBitNum);
        itemCtrl.SetBtnOnClickNoneBtn();
        itemCtrl.m_ItemName.gameObject.SetActive(false);
    }

    void CloseUnLockPanel()
    {
        m_UnLockPanel.SetActive(false);
    }

    /// <summary>
    /// The count is checked on the client first, so a request is only sent when at least two of the
    /// item are held. Any slot change is picked up when the left panel refreshes.
    /// </summary>
    void ActiveTacticalBtnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200006) < 2)
        {
            MessageTipManager.ShowTips(30008166);
            return;
        }

        CG_WarPetArrayActive msg = new CG_WarPetArrayActive();
        NetworkSystem.Instance.SendMessage(msg);

        m_UnLockPanel.SetActive(false);
    }

    #endregion

    #region Select

    /// <summary>
    /// Opens the pet picker for the slot whose index is stored in the clicked button's name. An
    /// unparsable name does nothing.
    /// </summary>
    void AddBtnClick(GameObject go)
    {
        int index = -1;
        if (int.TryParse(go.name, out index) == false)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Grid children are pooled. All are hidden first, then reused in order, and new ones are
        // instantiated only when more pets are listed than children exist.
        for (int i = 0; i < m_SelectGridTr.childCount; i++)
        {
            m_SelectGridTr.GetChild(i).gameObject.SetActive(false);
        }

        List<long> guidLst = WarPetData.GetNotTacticalList();

        List<SMDWarPetData> lst = MyListPool<SMDWarPetData>.Get();

        for (int i = 0; i < guidLst.Count; i++)
        {
            lst.Add(WarPetData.GetWarPetUnitByGuid(guidLst[i]));
        }

        // The guid list is returned to WarPetData once the units have been fetched, so it must not
        // be used after this point.
        WarPetData.RecycleTacticallLst(guidLst);

        if (lst.Count > 0)
        {
            lst.Sort((SMDWarPetData x, SMDWarPetData y) =>
            {
                return CompareUnlockUnit(x, y);
            });
        }

        int jIndex = 0;
        for (int i = 0; i < lst.Count; i++)
        {
            GameObject item = null;
            if (jIndex < m_SelectGridTr.childCount)
            {
                item = m_SelectGridTr.GetChild(jIndex).gameObject;
                item.SetActive(true);
            }
            else
            {
                item = GameObject.Instantiate(m_WarPetItem, m_SelectGridTr);
            }

            if (item != null)
            {
                item.SetActive(true);
                ResetSelectItem(item, lst[i].Guid);
            }

            jIndex++;
        }

        MyListPool<SMDWarPetData>.Recycle(lst);

        // If no pet is outside the formation, only a tip appears and the picker stays hidden, with
        // CurSelectIndex unchanged.
        if (jIndex == 0)
        {
            MessageTipManager.ShowTips(30008217);
            return;
        }

        m_WarPetListPanel.gameObject.SetActive(true);

        // The picker is re-parented next to the clicked slot. Slot 0 gets a lower offset (y -200)
        // and every other slot y 0.
        m_WarPetListPanel.transform.parent = go.transform.parent;

        if (index == 0)
        {
            m_WarPetListPanel.transform.localPosition = new Vector3(150, -200, 0);
        }
        else
        {
            m_WarPetListPanel.transform.localPosition = new Vector3(150, 0, 0);
        }

        // The grid is repositioned after all items are activated and the scroll view reset, so the
        // list starts at the top.
        m_SelectGrid.Reposition();

        m_SelectSc.ResetPosition();

        CurSelectIndex = index;
    }

    /// <summary>
    /// Sort order for the picker: higher level first, then higher quality, then higher table id.
    /// For levels 5 and 3 it returns 3 - 5 = -2, which puts the level-5 pet first.
    /// </summary>
    public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
    {
        FB_WarPetBase warPetBaseX = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
        FB_WarPetBase warPetBaseY = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
        int xLevel = WarPetData.GetWarPetLevelByGuid(x.Guid);
        int yLevel = WarPetData.GetWarPetLevelByGuid(y.Guid);

        if (xLevel != yLevel)
        {
            return yLevel - xLevel;
        }

        if (warPetBaseX.Quality != warPetBaseY.Quality)
        {
            return warPetBaseY.Quality - warPetBaseX.Quality;
        }

        return warPetBaseY.ID - warPetBaseX.ID;
    }

    /// <summary>
    /// Fills one picker entry. Each child is looked up by name and skipped when absent. The "Level"
    /// child shows the combat value from GetCombatValue.
    /// </summary>
    private void ResetSelectItem(GameObject item, long id)
    {
        SMDWarPetData petData = WarPetData.GetWarPetUnitByGuid(id);
        FB_WarPetBase data = FB_WarPetBaseProvider.Instance.GetDataById(petData.TabId);
        Transform itemTr = item.transform;

        Transform tr = itemTr.Find("NameLabel");
        if (tr != null)
        {
            UIManager.SetLabel(tr.GetComponent<UILabel>(), data.Name);
            UIManager.SetLabelColorByQuality(tr.GetComponent<UILabel>(), data.Quality);
        }

        tr = itemTr.Find("Name");
        if (tr != null)
        {
            UIManager.SetSprite(tr.GetComponent<UISprite>(), data.ItemIcon);
        }

        tr = itemTr.Find("Boader");
        if (tr != null)
        {
            tr.gameObject.SetActive(true);
            string spriteName = Utils.GetItemQualityContent(data.Quality);
            UIManager.SetSprite(tr.GetComponent<UISprite>(), spriteName);
        }

        tr = itemTr.Find("Level");
        if(tr!=null)
        {
            UIManager.SetLabel(tr.GetComponent<UILabel>(),(GetCombatValue(id)).ToString());
        }

        // The guid is stored as the entry name so GoInBattleItemClick can parse it back. Assigning
        // onClick replaces any handler left from an earlier use of this pooled item.
        item.name = id.ToString();
        UIEventListener.Get(item).onClick = GoInBattleItemClick;
    }

    /// <summary>
    /// Sends the chosen pet guid with CurSelectIndex as the target slot, then closes the picker.
    /// The slot display changes only after the left panel refreshes.
    /// </summary>
    void GoInBattleItemClick(GameObject item)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        long id = -1;
        if (long.TryParse(item.name, out id) == false)
        {
            return;
        }

        CG_WarPetArrayGoDown_Ask msg = new CG_WarPetArrayGoDown_Ask();
        msg.Index = CurSelectIndex;
        msg.WarPetGuid = id;
        msg.Type = 1;
        NetworkSystem.Instance.SendMessage(msg);

        CloseSelectWarPetPanel();
    }

    /// <summary>
    /// Estimates a pet's combat value from table data. Each attribute in its level row is
    /// multiplied by its power ratio, the sum gets a star bonus, and equipment combat is added.
    /// Missing base or level rows give 0.
    /// </summary>
    private long GetCombatValue(long CurId)
    {
        if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId)) == null)
        {
            return 0;
        }

        int level = WarPetData.GetWarPetLevelByGuid(CurId);

        // Levels of 0 or below are treated as level 1 for the lookup.
        if (level <= 0)
        {
            level = 1;
        }

        // Level rows are keyed as table id times 1000 plus level. Table id 2003 at level 15 gives
        // key 2003015.
        FB_WarPetLevelUp levelUp = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level);

        if (levelUp == null)
        {
            return 0;
        }

        float combat = 0;

        for (int i = 0; i < levelUp.AttrValListLength; i++)
        {
            // Attribute values of -1 mark unused entries and are skipped.
            if (levelUp.GetAttrValList(i) != -1)
            {
                FB_AttrPowerBase fb = FB_AttrPowerBaseProvider.Instance.GetDataById(levelUp.GetAttrIdList(i));
                if (fb != null)
                {
                    combat += (levelUp.GetAttrValList(i) * fb.Ratio);
                }
            }
        }

        var randomStarData = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        float addPercent = 0;
        // The star bonus comes from star row 1. The entry whose star value equals the pet's star
        // count supplies a multiplier in ten-thousandths; if several match, the last one wins. A
        // multiplier of 1500 adds 15 percent, so 1000 becomes 1150.
        if (starCount > 0)
        {
            for (int i = 0; i < randomStarData.StarListLength; i++)
            {
                if (randomStarData.GetStarList(i) == starCount)
                {
                    addPercent = randomStarData.GetAttributeMultiplierList(i) / 10000f;
                }
            }

            float extra = combat * (addPercent);
            combat += extra;
        }

        SMDWarPetData data = WarPetData.GetWarPetUnitByGuid(CurId);
        if (data != null)
        {
            for (int i = 0; i < data.EquipedList.Count; i++)
            {
                combat += WarPetData.GetEquipCombat(data.EquipedList[i]);
            }
        }

        // Cast to long truncates any fraction, so 1150.9 becomes 1150.
        return (long)combat;
    }

    /// <summary>
    /// Counts placed pets whose base quality is 5 or higher. Empty (0) and locked (-1) slots are
    /// ignored.
    /// </summary>
    private int GetGetWarPetTacticalActiveCount()
    {
        int count = 0;
        List<long> guidLst = WarPetData.GetWarPetTacticalStateData();
        for (int i = 0; i < guidLst.Count; i++)
        {
            if (guidLst[i] > 0)
            {
                FB_WarPetBase fb = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guidLst[i]));
                if (fb.Quality >= 5)
                {
                    count += 1;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Opens the formation effect panel. Each label row i describes effect row i + 1 using the
    /// first passive skill of that row. The first count rows are drawn bright and the rest grey, so
    /// with count 2 rows 0 and 1 are lit.
    /// </summary>
    void ZhenLingBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        m_NormalAttrPanel.SetActive(true);
        int count = GetGetWarPetTacticalActiveCount();

        Transform tr = m_NormalAttrPanel.transform.Find("pivot/Attr").gameObject.transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            FB_WarPetArrayEffect effect = FB_WarPetArrayEffectProvider.Instance.GetDataById(i + 1);
            FB_PassiveSkillBase skill = FB_PassiveSkillBaseProvider.Instance.GetDataById(effect.GetPassiveSkillList(0));
            string dic = StrDictionary.GetClientDictionaryString(30008176, i+1)
                + StrDictionary.GetClientDictionaryString(skill.SkillDescId);
            string value = "";
            if(count > i)
            {
                value = "[DCE3EC]" + dic;
            }
            else
            {
                value = "[818181]" + dic;
            }

            UIManager.SetLabel(tr.GetChild(i).GetComponent<UILabel>(), value);
        }

        // The summary label receives the active count and a fixed total of 5.
        UIManager.SetLabel(m_NormalAttrLabel, StrDictionary.GetClientDictionaryString(30008174,count,5));
    }

    void CloseAttrPanel()
    {
        m_NormalAttrPanel.SetActive(false);
    }

    void CloseSelectWarPetPanel()
    {
        m_WarPetListPanel.SetActive(false);
    }

    /// <summary>
    /// Only records the slot index parsed from the button name. No request is sent here.
    /// </summary>
    void OfftnClick(GameObject go)
    {
        int index = -1;
        if (int.TryParse(go.name, out index) == false)
        {
            return;
        }

        CurSelectIndex = index;
    }

    #endregion

    #region Center

    /// <summary>
    /// Returns 1 as soon as any slot holds a pet, otherwise 0, so the result works as a yes/no flag
    /// rather than a count.
    /// </summary>
    int GetCenterLockCount()
    {
        int count = 0;
        List<long> guidLst = WarPetData.GetWarPetTacticalStateData();
        for (int i = 0; i < guidLst.Count; i++)
        {
            if (guidLst[i] > 0)
            {
                return 1;
            }
        }

        return count;
    }

    void TacticalCenterClick()
    {
    }

    void CloseCenterAttrPanel()
    {
        m_TacticalCenterPanel.SetActive(false);
    }

    #endregion

    #region Right
    /// <summary>
    /// Opens the unlock panel only if slot 1 is still locked. The state list needs at least two
    /// entries.
    /// </summary>
    void ShowUnLockTacticalPanel()
    {
        List<long> guidLst = WarPetData.GetWarPetTacticalStateData();
        if (guidLst[1] == -1)
        {
            ShowUnLockPanel();
        }
    }

    /// <summary>
    /// Redraws the level side: red points, current and next attribute values, experience bar, the
    /// consumable or advancement item, stars and tier. isUpdate is false on enable and true from
    /// the right-panel event, and only event refreshes play effects.
    /// </summary>
    private void UpdateRightAttrPanel(bool isUpdate = false)
    {
        int level = WarPetData.GetTacticalLevel();

        m_LevelUpRedPoint.SetActive(WarPetData.CanShowTacticalLevelUpRedPoint());
        m_AutoLevelUpRedPoint.SetActive(WarPetData.CanShowTacticalLevelUpRedPoint());
        // Mirrors the red point's previous state. It is reset below once the red point has been
        // recomputed.
        m_TunShiBtnEffect.SetActive(m_JinJieRedPoint.activeSelf);
        if (isUpdate)
        {
            // A level rise is checked against EffectLastLevel. The row of the level just passed
            // decides the effect: a PetExp of 0 marks that step as an advancement and plays the
            // first effect, otherwise the second plays.
            if (level > EffectLastLevel)
            {
                FB_WarPetArrayTechniqueLevelUp temp = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(level - 1);
                if (temp != null)
                {
                    if (temp.PetExp == 0)
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_zfshengjie_01",
                                m_CenterIcon.gameObject, 0, "WS_UI_ZC_zfshengjie_01", 1300);
                    }
                    else
                    {
                        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_ZC_zfshengji_01",
                                m_CenterIcon.gameObject, 0, "WS_UI_ZC_zfshengji_01", 1300);
                    }
                }
            }

            EffectLastLevel = level;

        }
        else
        {
            EffectLastLevel = WarPetData.GetTacticalLevel();
        }

        // Later code reads levelUp.UnLockItem only when this row exists. A missing row skips the
        // values and bar and falls into the consumable branch.
        FB_WarPetArrayTechniqueLevelUp levelUp = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(level);
        if (levelUp != null)
        {
            m_AttrValueList[0].text = levelUp.GetAttrValList(0).ToString();
            m_AttrValueList[1].text = levelUp.GetAttrValList(1).ToString();
            m_AttrValueList[2].text = levelUp.GetAttrValList(2).ToString();
            m_AttrValueList[3].text = levelUp.GetAttrValList(3).ToString();

            float expValue = WarPetData.CurTacticalExp;
            // Bar fill is current experience over required experience: 120 of 500 gives 0.24 and
            // the label "120/500".
            m_ExProgressBar.Set(expValue / levelUp.PetExp, true);
            if (expValue / levelUp.PetExp == 0)
            {
                m_JinDuTiaoEffect.SetActive(false);
            }
            else
            {
                m_JinDuTiaoEffect.SetActive(true);
            }

            var sb = MyStrBuilder.Get();
            // Rows with PetExp 0 are advancement levels. The bar is forced full and the label
            // repeats the previous row's requirement, for example "500/500".
            if (levelUp.PetExp == 0)
            {
                FB_WarPetArrayTechniqueLevelUp temp = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(level - 1);
                m_ExProgressBar.Set(1, true);
                sb.Append(temp.PetExp);
                sb.Append("/");
                sb.Append(temp.PetExp);
            }
            else
            {
                sb.Append(expValue);
                sb.Append("/");
                sb.Append(levelUp.PetExp);
            }
            string expStr = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(m_ExpProgressValue, expStr);
        }

        m_JinJieRedPoint.SetActive(false);
        m_TunShiBtnEffect.SetActive(m_JinJieRedPoint.activeSelf);
        CItem item = new CItem();
        UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(m_SquareItem);
        // No unlock item (-1) means normal experience mode, with the consumable shown and the
        // manual and auto buttons visible unless auto mode already swapped them. Otherwise the
        // level is an advancement gate.
        if (levelUp == null || levelUp.UnLockItem == -1)
        {
            m_JinJieBtn.gameObject.SetActive(false);

            if (IsAutoAddExp == false)
            {
                m_AutoLevelUpBtn.gameObject.SetActive(true);
                m_LevelUpBtn.gameObject.SetActive(true);
            }

            item.ItemId = 109200004;
            int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004);
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004);
            string strCount = "";
            // A count of zero shows the count in a red colour tag and the add sprite. Any other
            // count shows it in the light tag without the sprite.
            if (haveCount == 0)
            {
                itemCtrl.m_AddSprite.SetActive(true);
                strCount = "[ff5d6b]";
            }
            else
            {
                itemCtrl.m_AddSprite.SetActive(false);
                strCount = "[FBFFFF]";
            }

            strCount += haveCount;

            itemCtrl.ChangeItem(item, m_ItemBitNum);
            itemCtrl.SetBtnOnClickNoneBtn();
            itemCtrl.SetCountLabel(strCount);
            itemCtrl.m_AddSprite.SetActive(haveCount == 0 ? true : false);

            UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(30008164));

        }
        else
        {
            // Entering advancement mode stops auto level-up, so Update stops sending requests
            // while only the advancement button is shown.
            IsAutoAddExp = false;

            m_JinJieBtn.gameObject.SetActive(true);
            m_AutoLevelUpBtn.gameObject.SetActive(false);
            m_LevelUpBtn.gameObject.SetActive(false);
            m_LevelUpBtn2.gameObject.SetActive(false);
            m_StopAutoLevelUpBtn.gameObject.SetActive(false);

            item.ItemId = levelUp.UnLockItem;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUp.UnLockItem);
            // The need count comes from the current row, the same value JinJieBtnClick checks
            // before sending.
            itemCtrl.SetNeedCount(levelUp.UnLockItemNum);
            itemCtrl.ChangeItem(item, m_ItemBitNum);
            itemCtrl.SetBtnOnClickNoneBtn();

            m_JinJieRedPoint.SetActive(WarPetData.CanShowTacticalJinJieRedPoint());
            m_TunShiBtnEffect.SetActive(m_JinJieRedPoint.activeSelf);
            UIManager.SetLabel(m_TitleLabel, StrDictionary.GetClientDictionaryString(30008233));
        }

        // With no row for the next level the formation is at maximum. Next values, item, buttons
        // and the bar's parent are hidden and the max icon is shown.
        FB_WarPetArrayTechniqueLevelUp nextLevelUp = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(level + 1);
        if (nextLevelUp != null)
        {
            m_NextAttrValueList[0].text = nextLevelUp.GetAttrValList(0).ToString();
            m_NextAttrValueList[1].text = nextLevelUp.GetAttrValList(1).ToString();
            m_NextAttrValueList[2].text = nextLevelUp.GetAttrValList(2).ToString();
            m_NextAttrValueList[3].text = nextLevelUp.GetAttrValList(3).ToString();

            if (m_NextAttrObjList[0].activeSelf == false)
            {
                for (int i = 0; i < m_NextAttrObjList.Length; i++)
                {
                    m_NextAttrObjList[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_NextAttrObjList.Length; i++)
            {
                m_NextAttrObjList[i].gameObject.SetActive(false);
            }
            m_ItemBg.SetActive(false);
            m_MaxIcon.SetActive(true);

            m_LevelUpBtn.gameObject.SetActive(false);
            m_LevelUpBtn2.gameObject.SetActive(false);
            m_AutoLevelUpBtn.gameObject.SetActive(false);
            m_StopAutoLevelUpBtn.gameObject.SetActive(false);
            m_SquareItem.gameObject.SetActive(false);
            m_JinJieBtn.gameObject.SetActive(false);
            m_ExProgressBar.transform.parent.gameObject.SetActive(false);
        }

        SetTacticalStar();

        // Toggling off and then on restarts these effect objects so they replay on each event
        // refresh.
        if (isUpdate == true)
        {
            m_ItemEffectRoot.SetActive(false);
            m_ItemEffectRoot.SetActive(true);

            // Compared with LastLevel, which LevelUpBtnClick records before each request, so the
            // progress and attribute effects play only when that request raised the level.
            if (level > LastLevel)
            {
                m_JinDuTiaoEffect2.SetActive(false);
                m_JinDuTiaoEffect2.SetActive(true);

                for (int i = 0; i < AttrEffectArr.Length; i++)
                {
                    AttrEffectArr[i].SetActive(false);
                    AttrEffectArr[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Manual level-up, also called by Update while auto mode is on. With no consumable it shows a
    /// tip and returns the buttons to manual mode; otherwise it sends a normal (non-advancement)
    /// level-up request.
    /// </summary>
    void LevelUpBtnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004) == 0)
        {
            MessageTipManager.ShowTips(30008177);
            IsAutoAddExp = false;
            m_LevelUpBtn.gameObject.SetActive(true);
            m_AutoLevelUpBtn.gameObject.SetActive(true);
            m_LevelUpBtn2.gameObject.SetActive(false);
            m_StopAutoLevelUpBtn.gameObject.SetActive(false);
            return;
        }

        // Recorded before sending so the following event refresh can tell whether the level rose.
        LastLevel = WarPetData.GetTacticalLevel();
        CG_WarPetArrayLevelUp_Ask askMsg = new CG_WarPetArrayLevelUp_Ask();
        askMsg.IsShengJie = false;
        NetworkSystem.Instance.SendMessage(askMsg);
    }

    /// <summary>
    /// Lit stars are level mod 8, with 0 mapped to 8 so the last level of a tier shows all eight.
    /// Level 9 gives 1 and level 16 gives 8, while level 0 stays 0.
    /// </summary>
    void SetTacticalStar()
    {
        int xingshu = 0;
        int level = WarPetData.GetTacticalLevel();
        if (level != 0)
        {
            xingshu = level % 8;
            if (xingshu == 0)
            {
                xingshu = 8;
            }
        }

        Transform tr = m_StarRoot.transform;
        // m_StarRoot needs eight children, each with two sub-objects. Sub-object 0 marks a lit
        // star and sub-object 1 marks the next star to light; with all eight lit, no next marker
        // shows.
        for (int i = 0; i < 8; i++)
        {
            Transform tr2 = tr.GetChild(i);
            tr2.GetChild(0).gameObject.SetActive(i < xingshu);
            tr2.GetChild(1).gameObject.SetActive(i == xingshu);
        }

        if (xingshu == -1)
        {
            tr.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }

        // Tier is (level - 1) / 8: level 16 gives 1 and level 17 gives 2. Level 0 truncates to
        // tier 0.
        SetJieState((level - 1) / 8);
    }

    /// <summary>
    /// Maps tier 0 to 20 to its dictionary string for the tier label. Tiers outside that range
    /// leave stringId at -1, which is still passed to the dictionary.
    /// </summary>
    void SetJieState(int n)
    {
        int stringId = -1;
        switch ((int)(n))
        {
            case 0:
                {
                    stringId = 30008181;

                }
                break;
            case 1:
                {
                    stringId = 30008182;
                }
                break;
            case 2:
                {
                    stringId = 30008183;
                }
                break;
            case 3:
                {
                    stringId = 30008184;
                }
                break;
            case 4:
                {
                    stringId = 30008185;
                }
                break;
            case 5:
                {
                    stringId = 30008186;
                }
                break;
            case 6:
                {
                    stringId = 30008187;
                }
                break;
            case 7:
                {
                    stringId = 30008188;
                }
                break;
            case 8:
                {
                    stringId = 30008189;
                }
                break;
            case 9:
                {
                    stringId = 30008190;
                }
                break;
            case 10:
                {
                    stringId = 30008191;
                }
                break;
            case 11:
                {
                    stringId = 30008223;
                }
                break;
            case 12:
                {
                    stringId = 30008224;
                }
                break;
            case 13:
                {
                    stringId = 30008225;
                }
                break;
            case 14:
                {
                    stringId = 30008226;
                }
                break;
            case 15:
                {
                    stringId = 30008227;
                }
                break;
            case 16:
                {
                    stringId = 30008228;
                }
                break;
            case 17:
                {
                    stringId = 30008229;
                }
                break;
            case 18:
                {
                    stringId = 30008230;
                }
                break;
            case 19:
                {
                    stringId = 30008231;
                }
                break;
            case 20:
                {
                    stringId = 30008232;
                }
                break;
        }

        UIManager.SetLabel(m_JieLabel, StrDictionary.GetClientDictionaryString(stringId));
    }

    /// <summary>
    /// Starts auto level-up only when at least one consumable is held. It swaps the manual and auto
    /// buttons for their alternates; the requests themselves come from Update.
    /// </summary>
    void AutoAddExpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004) == 0)
        {
            MessageTipManager.ShowTips(30008177);
            return;
        }

        IsAutoAddExp = true;
        m_AutoLevelUpBtn.gameObject.SetActive(false);
        m_StopAutoLevelUpBtn.gameObject.SetActive(true);
        m_LevelUpBtn.gameObject.SetActive(false);
        m_LevelUpBtn2.gameObject.SetActive(true);
    }

    /// <summary>
    /// Also called from OnDisable, so closing the panel during auto mode plays the click sound too.
    /// </summary>
    void StopAutoAddExpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        IsAutoAddExp = false;
        m_AutoLevelUpBtn.gameObject.SetActive(true);
        m_StopAutoLevelUpBtn.gameObject.SetActive(false);
        m_LevelUpBtn.gameObject.SetActive(true);
        m_LevelUpBtn2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Advancement request. The current level's row supplies the required item and count, checked
    /// on the client before sending. LastLevel is not updated here, so the replay of attribute
    /// effects compares against the level recorded by the last LevelUpBtnClick or InitBing.
    /// </summary>
    void JinJieBtnClick()
    {
        FB_WarPetArrayTechniqueLevelUp levelUp = FB_WarPetArrayTechniqueLevelUpProvider.Instance.GetDataById(WarPetData.GetTacticalLevel());
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUp.UnLockItem) < levelUp.UnLockItemNum)
        {
            MessageTipManager.ShowTips(30008177);
            return;
        }

        CG_WarPetArrayLevelUp_Ask askMsg = new CG_WarPetArrayLevelUp_Ask();
        askMsg.IsShengJie = true;
        NetworkSystem.Instance.SendMessage(askMsg);
    }
    #endregion
    #endregion
}
