/*
 * Runs the old-god main panel: a left list built from the old-god unit table, a center model with
 * six equipment slots for the chosen god, and a bottom bag grid that shows that god's items three
 * per row. Clicking a god in the left list sets CurGuShenId, which then drives the model, right
 * panel, equipment, bag and red-point refreshes, all read from the shared GuShenData. Most button
 * actions only send a network request or open a sub-window. The panel redraws when the game events
 * registered in OnEnable fire. Awake must run its setup steps in order, because each step reads
 * fields that the earlier ones fill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.RandomName;
using Games.GlobeDefine;
using Shark;
using Games.LogicObj;
using Games.Item;
using Games.FakeObject;

/// <summary>
/// Each refresh method reads CurGuShenId, so anything that changes the selected god must go through
/// OnGuShenUnitBtnClick to keep the model, slots and bag in step.
/// </summary>
public class GuShenMainPanel : ComponentBase
{
    #region 变量

    //父节点GuShenUILogic的脚本
    private GuShenUILogic m_ParentLogic;

    /// <summary>
    /// Taken from slot 0 of the prefab's GameObject list; nothing else in this class reads it after
    /// assignment.
    /// </summary>
    private GameObject m_GoldItem;
    //古神列表ScrollView
    private UIScrollView m_GuShenScrollView;
    //古神列表
    private UIGrid m_GuShenGrid;
    //古神列表item
    private GameObject m_GuShenUnit;

    /// <summary>
    /// Gets its text from client dictionary entry 26602 at the end of Awake.
    /// </summary>
    private UILabel m_DoubleClickDes;


    /// <summary>
    /// Parent for the background effect made in Awake; UpdateRightPanel shows it only while the
    /// current god is unlocked.
    /// </summary>
    private GameObject m_BGEffectPoint;

    //已装备的装备
    private GuShenItemCtrl[] m_EquipCtrlList;
    //等级
    private GameObject[] m_EquipLevelList;
    //上面的加号
    private GameObject[] m_EquipAddList;
    //红点
    private GameObject[] m_EquipRedPointList;

    /// <summary>
    /// One parent per equipment slot, indexed by slot number minus one; InitEquipEffect fills each
    /// with five hidden quality effects.
    /// </summary>
    private GameObject[] m_QualityEffectList;
    //特效预设列表
    private GameObject[] m_QualityEffectPerfb;

    //古神模型
    private FakeObject m_FakeObj;
    //古神模型贴图
    private UITexture m_FakeTexture;

    //是否主战的勾勾
    private GameObject m_OptionCheck;
    /// <summary>
    /// Overlay shown only while the current god is locked, toggled together with m_LockPanel.
    /// </summary>
    private GameObject m_LockCenter;
    /// <summary>
    /// Shown or hidden by ReZhuZhanRedPoint from GuShenData for the current god.
    /// </summary>
    private GameObject m_ZhuZhanRedPoint;
    //2个Panel
    private GameObject m_UnLockPanel;
    /// <summary>
    /// Exactly one of m_UnLockPanel and m_LockPanel is active at a time, chosen by the unlock state
    /// in UpdateRightPanel.
    /// </summary>
    private GameObject m_LockPanel;

    //古神背包
    private UIScrollView m_BagScrollView;
    /// <summary>
    /// Rows of this wrap content are drawn through m_WrapContentHelper, which calls
    /// OnRenderWrapContent with a row index into m_BagList.
    /// </summary>
    private UICustomWrapContent m_BagWrapContent;
    /// <summary>
    /// Created in Awake before the god list is built, because the first god selection already
    /// refreshes the bag through it.
    /// </summary>
    private UIWrapContentHelper m_WrapContentHelper;
    //按钮红点
    private GameObject m_LvelUpRedPoint;
    /// <summary>
    /// Shown only when the backpack holds enough unlock items for the current locked god (see
    /// SetGuShenUnLockItem).
    /// </summary>
    private GameObject m_UnLockRedPoint;

    //分解的特效挂点
    private GameObject m_DecomposeEffectPoint;

    //右上角显示的Item
    private GuShenItemCtrl m_TempShowItem;
    //解锁的Item
    private UIItemCtrl m_UnLockItem;
    /// <summary>
    /// Filled by SetGuShenUnLockDes with the count of items the player owns for the current god.
    /// </summary>
    private UILabel m_UnLockDes;

    /// <summary>
    /// 一行显示的格子数
    /// </summary>
    private const int BAG_COLUMNS = 3;
    /// <summary>
    /// Declared but not read anywhere in this class; the bag size comes from m_BagList.Count.
    /// </summary>
    private const int BAG_CAPACITY = 600;

    /// <summary>
    /// Slot numbers are 1-based to match item config Component values; -1 means no slot filter, so
    /// the bag lists every item in sort order.
    /// </summary>
    private int m_SelectComponent;           //选中的穿戴装备位置

    /// <summary>
    /// Fetched from the global player data pool on every access, so the panel always sees the
    /// current shared state and never holds a copy.
    /// </summary>
    public GuShenData GuShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }
    //当前古神界面显示的背包列表
    private List<SMDOldGodItemUnit> m_CurGuShenBagList;
    /// <summary>
    /// Bag split into display rows of at most BAG_COLUMNS items. The last row may be the shared
    /// m_ResidueBagList instance, so that list must not be cleared while m_BagList still points at
    /// it.
    /// </summary>
    private List<List<SMDOldGodItemUnit>> m_BagList;
    /// <summary>
    /// Working copy of m_CurGuShenBagList, sorted by GuShenData.CompareToBag before the slot filter
    /// is applied.
    /// </summary>
    private List<SMDOldGodItemUnit> m_SortBagList;
    /// <summary>
    /// Sorted items whose Component differs from the selected slot; they are placed after the
    /// matching ones.
    /// </summary>
    private List<SMDOldGodItemUnit> m_OtherBagList;
    /// <summary>
    /// Leftover items that fill the final partial row; reused across refreshes and cleared only
    /// when there is a remainder.
    /// </summary>
    private List<SMDOldGodItemUnit> m_ResidueBagList;
    /// <summary>
    /// Copy of the current god's equipped items, rebuilt by GetEquitList on each equipment refresh.
    /// </summary>
    private List<SMDOldGodItemUnit> m_EquipList;
    /// <summary>
    /// Sorted items whose Component equals m_SelectComponent; they go first in the bag.
    /// </summary>
    private List<SMDOldGodItemUnit> m_OnEquipClickList;
    /// <summary>
    /// The final ordered bag before it is cut into rows: slot matches first, then the rest.
    /// </summary>
    private List<SMDOldGodItemUnit> m_SelectList;

    /// <summary>
    /// Effect name strings are set in InitVarable; the quality ones must match the child names made
    /// by InitEquipEffect, because FireEffect looks them up with Find.
    /// </summary>
    private string BG_EFFECT;
    private string DECOMPOSE_EFFECT_NAME;
    private string EQUIP_EFFECT;
    private string EFFECT_EQUIP_COMMEN_BLUE;    //装备特效
    private string EFFECT_EQUIP_COMMEN_PURPLE;
    private string EFFECT_EQUIP_COMMEN_ORANGE;
    private string EFFECT_EQUIP_COMMEN_RED;
    private string EFFECT_EQUIP_COMMEN_GOLD;

    /// <summary>
    /// Item show-type bits for the old-god component, passed to UIItemCtrl.ChangeItem for the
    /// unlock item.
    /// </summary>
    private int bitNum;        //显示类型
    /// <summary>
    /// Starts at the int default of 0 and is set only in OnGuShenUnitBtnClick; a click on the id
    /// already selected does nothing.
    /// </summary>
    private int CurGuShenId;       //当前点击的古神Id
    #endregion

    #region 生命周期
    /// <summary>
    /// Order matters: the arrays are sized in InitVarable before InitAttrbutes fills them,
    /// InitEquipEffect needs the slot parents from InitAttrbutes, and the wrap helper must exist
    /// before OnInitGuShenUnitList, whose first god click already refreshes the bag.
    /// </summary>
    public override void Awake()
    {
        // Computed before the rest of setup and kept for every unlock-item render.
        bitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowBitType.GuShen_Component);
        //变量初始化
        InitVarable();
        //解析预设节点
        InitAttrbutes();
        //初始化装备界面的特效挂点
        InitEquipEffect();
        //初始化界面下方的WrapContent
        m_WrapContentHelper = UIWrapContentHelper.Create(m_BagWrapContent);
        // From here on, each helper refresh asks OnRenderWrapContent to draw a row by its index.
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;
        //初始化古神Unit
        //刷新古神列表
        OnInitGuShenUnitList();
        //事件监听
        OnEnable();

        // Event listeners are registered by calling OnEnable directly, so the panel gets data
        // events from the moment setup ends.
        UIManager.SetLabel(m_DoubleClickDes, StrDictionary.GetClientDictionaryString(26602));

        // A lifetime of -1 is passed here, while the decompose and equip effects get 2000 and 900.
        EffectManager.Instance.CreateEffect("WSUIeffect/" + BG_EFFECT, m_BGEffectPoint, 0, BG_EFFECT, -1);
    }

    /// <summary>
    /// 检测是否需要自动选择外部跳转过来的物品
    /// </summary>
    private void CheckAutoSelectItem()
    {
        // The parent logic is looked up lazily from the open GuShenUI and cached. If that UI is
        // not open, nothing is auto-selected.
        if (m_ParentLogic == null)
        {
            GameObject GuShenUI = UIManager.GetUIByUIInfo(UIInfo.GuShenUI);
            if (GuShenUI == null)
                return;

            m_ParentLogic = this.CheckAndAddComp<GuShenUILogic>(GuShenUI);
        }

        if (m_ParentLogic == null)
            return;

        long selectItemGuid = m_ParentLogic.m_AutoSelectItemGuid;
        // A guid of 0 or less means no item jump is pending.
        if (selectItemGuid > 0)
        {
            //检测背包里是否有guid对应的物品，没有的话直接返回
            SMDOldGodItemUnit equipUnit = GuShenData.GetItemUnitInBagByGuid(selectItemGuid);

            // Returns before the reset below, so a guid that is not found in the bag stays set on
            // the parent logic.
            if (equipUnit == null)
                return;

            // The item's config GodId decides which god must be selected before the item can be
            // found in the filtered bag.
            FB_OldGodItemBase equipDt = (FB_OldGodItemBase)FB_OldGodItemBaseProvider.Instance.GetDataById(equipUnit.Id);

            if (equipDt == null)
                return;

            //刷新左右两边
            if (equipDt.GodId != CurGuShenId)
            {
                //刷新左边的选中的古神Unit
                string name = equipDt.GodId.ToString();
                // Left-list entries are named after their god id in OnInitGuShenUnitList, so Find
                // by the id string gives the matching entry.
                Transform guShenGridTrans = m_GuShenGrid.transform.Find(name);

                if (guShenGridTrans != null)
                {
                    // Switching gods rebuilds m_BagList for that god, so the search in
                    // OnInitSelectItem looks at the right items.
                    OnGuShenUnitBtnClick(guShenGridTrans.gameObject);
                }
            }
            //刷新右边中间和底部
            OnInitSelectItem(selectItemGuid);

            // Cleared after handling so that later OnStart calls do not select the same item
            // again.
            m_ParentLogic.m_AutoSelectItemGuid = 0;
        }
    }

    /// <summary>
    /// 变量初始化
    /// </summary>
    private void InitVarable()
    {
        m_SelectComponent = -1;
        m_CurGuShenBagList = new List<SMDOldGodItemUnit>();
        m_BagList = new List<List<SMDOldGodItemUnit>>();
        m_SortBagList = new List<SMDOldGodItemUnit>();
        m_OtherBagList = new List<SMDOldGodItemUnit>();
        m_ResidueBagList = new List<SMDOldGodItemUnit>();
        m_EquipList = new List<SMDOldGodItemUnit>();
        // Six entries, one per equipment slot; slot number n maps to index n - 1 in every
        // slot-indexed array.
        m_EquipCtrlList = new GuShenItemCtrl[6];                //6件套初始化
        m_QualityEffectList = new GameObject[6];
        m_EquipLevelList = new GameObject[6];
        m_EquipRedPointList = new GameObject[6];
        m_EquipAddList = new GameObject[6];
        // Five entries, one per item quality from blue to gold, filled from prefab list slots 8 to
        // 12.
        m_QualityEffectPerfb = new GameObject[5];
        m_OnEquipClickList = new List<SMDOldGodItemUnit>();
        m_SelectList = new List<SMDOldGodItemUnit>();
        // The model object is made once and reused; UpdateGuShenModel only rebuilds its model when
        // the config's FakeObjId changes.
        m_FakeObj = new FakeObject();

        EQUIP_EFFECT = "BG_UI_xingzhou_chuandai";
        BG_EFFECT = "BG_UI_Gushen_02_fenwei";
        DECOMPOSE_EFFECT_NAME = "BG_UI_Daoxin_02_fenjie";

        EFFECT_EQUIP_COMMEN_BLUE = "BG_UI_Gushen_01_Pinzhi_1";
        EFFECT_EQUIP_COMMEN_PURPLE = "BG_UI_Gushen_01_Pinzhi_2";
        EFFECT_EQUIP_COMMEN_ORANGE = "BG_UI_Gushen_01_Pinzhi_3";
        EFFECT_EQUIP_COMMEN_RED = "BG_UI_Gushen_01_Pinzhi_4";
        EFFECT_EQUIP_COMMEN_GOLD = "BG_UI_Gushen_01_Pinzhi_5";
    }

    /// <summary>
    /// 解析预设节点
    /// </summary>
    private void InitAttrbutes()
    {
        // The indexes used below follow the order of objects set on the prefab; moving an object
        // in the prefab list changes what each field points at.
        var listAttribute = GetAttrList();
        if (listAttribute == null)
        {
            return;
        }
        List<GameObject> listObj = listAttribute.m_lstGameObj;
        m_GoldItem = listObj[0];
        m_GuShenScrollView = listObj[1].GetComponent<UIScrollView>();
        m_GuShenGrid = listObj[2].GetComponent<UIGrid>();
        m_GuShenUnit = listObj[3];
        m_BGEffectPoint = listObj[4];

        //装备icon
        for (int i = 0; i < m_EquipCtrlList.Length; i++)
        {
            Transform goTrans = listObj[5].transform.GetChild(i);
            if (goTrans == null)
            {
                continue;
            }
            Transform flyIconTrans = goTrans.Find("GuShenItem");
            if (flyIconTrans == null)
            {
                continue;
            }
            m_EquipCtrlList[i] = this.CheckAndAddComp<GuShenItemCtrl>(flyIconTrans.gameObject);
            m_EquipCtrlList[i].IsShowStarRoot(false, 0);
            m_EquipCtrlList[i].SetNewTitle(false);
            m_EquipCtrlList[i].SetStep(false);
            m_EquipCtrlList[i].SetDoubleClick(OnEquipUnitDoubleClick);
        }

        // Children of listObj[6] hold each slot's quality-effect parent and its "Add" button. The
        // Add button's parent name is read by OnEquipClick as the slot number.
        for (int i = 0; i < m_EquipCtrlList.Length; i++)
        {
            Transform goTrans = listObj[6].transform.GetChild(i);
            if (goTrans == null)
            {
                continue;
            }

            Transform qualityEffectTrans = goTrans.Find("QualityEffect");
            if (qualityEffectTrans != null)
            {
                m_QualityEffectList[i] = qualityEffectTrans.gameObject;
            }

            Transform addTrans = goTrans.Find("Add");
            if (addTrans != null)
            {
                m_EquipAddList[i] = addTrans.gameObject;
                UIEventListener.Get(m_EquipAddList[i]).onClick = OnEquipClick;
            }
        }

        // Level and red-point nodes are found by 1-based names, for example i = 0 finds "Level1"
        // and "RedPoint1".
        for (int i = 0; i < m_EquipLevelList.Length; i++)
        {
            m_EquipLevelList[i] = listObj[7].transform.Find("Level" + (i + 1).ToString()).gameObject;
            //中间页签的红点
            m_EquipRedPointList[i] = listObj[7].transform.Find("RedPoint" + (i + 1).ToString()).gameObject;
        }

        //装备品质特效
        for (int i = 0; i < m_QualityEffectPerfb.Length; i++)
        {
            m_QualityEffectPerfb[i] = listObj[8 + i];
        }

        // The scroll view is on the wrap content's parent, so its clip offset can be reset in
        // OnStart.
        m_BagScrollView = listObj[13].transform.parent.GetComponent<UIScrollView>();
        m_BagWrapContent = listObj[13].GetComponent<UICustomWrapContent>();

        // Every cell of every row gets a GuShenItemCtrl up front, so OnRenderWrapContent always
        // finds one on each cell.
        for (int i = 0; i < m_BagWrapContent.transform.childCount; i++)
        {
            Transform childTrans = m_BagWrapContent.transform.GetChild(i);
            for (int j = 0; j < childTrans.childCount; j++)
            {
                this.CheckAndAddComp<GuShenItemCtrl>(childTrans.GetChild(j).gameObject);
            }
        }

        //右上角的古神装备和下面添加的装备Item
        m_TempShowItem = this.CheckAndAddComp<GuShenItemCtrl>(listObj[14]);
        m_UnLockItem = this.CheckAndAddComp<UIItemCtrl>(listObj[15]);
        m_DecomposeEffectPoint = listObj[16];
        m_LvelUpRedPoint = listObj[17];
        m_UnLockRedPoint = listObj[18];

        m_UnLockPanel = listObj[19];
        m_LockPanel = listObj[20];
        m_OptionCheck = listObj[21];

        m_LockCenter = listObj[23];
        m_ZhuZhanRedPoint = listObj[24];

        List<UILabel> listText = listAttribute.m_lstLabel;
        m_DoubleClickDes = listText[0];
        m_UnLockDes = listText[1];

        List<UITexture> listTexture = listAttribute.m_lstTexture;
        m_FakeTexture = listTexture[0];

        // The model is drawn by the scene's FakeObjRoot camera into its render target, which this
        // texture then shows in the UI.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        // listButton[0] gets no handler here; buttons 1 to 6 map to attributes, set main, open
        // main-battle view, decompose, level up and unlock.
        List<UIButton> listButton = listAttribute.m_lstUIButton;
        Utils.RegistButtonOnClickEnvent(listButton[1], AttrBtnOnClick);
        Utils.RegistButtonOnClickEnvent(listButton[2], OptionBtnOnClick);
        Utils.RegistButtonOnClickEnvent(listButton[3], ZhuZhanBtnOnClick);
        Utils.RegistButtonOnClickEnvent(listButton[4], DecomposeBtnClick);
        Utils.RegistButtonOnClickEnvent(listButton[5], LevelUpBtnOnClick);
        Utils.RegistButtonOnClickEnvent(listButton[6], UnLockBtnOnClick);
    }

    /// <summary>
    /// Each registration here has a matching unregistration in OnDisable with the same handler and
    /// type parameters.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuShenDecomposeSuccess, GuShenDecomposeSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuShenRefreshEquipAndBag, RefreshEquipAndBag);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuShenZhuZhanUpdate, UpdateZhuZhanGuShen);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GuShenZhuZhanRedPoint, ReZhuZhanRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseGuShenZhuZhanTip, CloseGuShenZhuZhanTip);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GuShenUnLockUpdate, UpdateGuShenUnLockData);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_GuShenEquipEffect, OnEquipSuccess);
        CEventManager.Instance.RegisterEvent<GC_OldGodItemLevelUp_Ret>(EEventType.Event_GuShenLevelUpSuccess, OnLevelUpSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuShenDecomposeSuccess, GuShenDecomposeSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuShenRefreshEquipAndBag, RefreshEquipAndBag);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuShenZhuZhanUpdate, UpdateZhuZhanGuShen);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GuShenZhuZhanRedPoint, ReZhuZhanRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseGuShenZhuZhanTip, CloseGuShenZhuZhanTip);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GuShenUnLockUpdate, UpdateGuShenUnLockData);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_GuShenEquipEffect, OnEquipSuccess);
        CEventManager.Instance.UnRegisterEvent<GC_OldGodItemLevelUp_Ret>(EEventType.Event_GuShenLevelUpSuccess, OnLevelUpSuccess);
    }

    /// <summary>
    /// Hides the model with true before removing the listeners, so neither outlives the panel.
    /// </summary>
    public override void OnDestroy()
    {
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
        OnDisable();
    }

    public override void Update()
    {
        if (this.gameObject.activeSelf == false)
        {
            return;
        }
    }

    /// <summary>
    /// 界面Start刷新
    /// </summary>
    public void OnStart()
    {
        //进入新的界面后，ScrollView的ConstrainWithinPanel会投机取巧，修改clipOffset的值，导致显示的物品位置不正确，强制将offset设置为0即可。
        m_BagScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        m_BagScrollView.ResetPosition();
        m_WrapContentHelper.ResetScroll();
        // The same sort index is passed as in RefreshBagBySelectType, so both paths redraw the bag
        // the same way.
        m_WrapContentHelper.Refresh((int)ESortFunctionIndexType.EffectScore);

        //检测是否需要自动选择物品
        CheckAutoSelectItem();
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);
    }

    public void OnHide()
    {
    }
    #endregion

    #region 初始化
    /// <summary>
    /// Builds one left entry per row of the old-god unit table, reusing children by index, and then
    /// hides any spare children past the last entry.
    /// </summary>
    private void OnInitGuShenUnitList()
    {
        int childCount = m_GuShenGrid.transform.childCount;
        int columns = 0;
        GameObject unit;
        foreach (KeyValuePair<int, FB_OldGodUnitBase> pair in FB_OldGodUnitBaseProvider.Instance.GetData())
        {
            // The columns counter is really the child index; an existing child at that index is
            // reused, otherwise a new one is made from m_GuShenUnit.
            unit = UITool.GetOrCreateGo(columns, m_GuShenGrid.transform, m_GuShenUnit);
            GuShenLeftUnit unitCtrl = this.CheckAndAddComp<GuShenLeftUnit>(unit);
            unitCtrl.OnInitData(pair.Value);
            UIEventListener.Get(unit).onClick = OnGuShenUnitBtnClick;
            // The name is set to the table key, which OnGuShenUnitBtnClick parses back as the god
            // id.
            unit.name = pair.Key.ToString();
            unit.SetActive(true);

            columns++;
        }

        // Children from index columns onward are turned off, for example seven gods in a grid of
        // nine hides children 7 and 8.
        UITool.SetChildActiveFalse(columns, m_GuShenGrid.transform);
        m_GuShenGrid.Reposition();
        //进入新的界面后，ScrollView的ConstrainWithinPanel会投机取巧，修改clipOffset的值，导致显示的物品位置不正确，强制将offset设置为0即可。
        m_GuShenScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        // Runs last so that every entry already exists and is named when it is looked up by id.
        FirstClickGuShen();
    }

    /// <summary>
    /// 打开界面后默认选中某个古神
    /// 有刚解锁的古神就选中，没有的话那么选中有红点的古神
    /// </summary>
    private void FirstClickGuShen()
    {
        // ChiLong is the fallback when there is no fresh unlock and no god with a red point.
        int selectGuShenUnitId = (int)EGuShenId.ChiLong;
        if (GuShenData.CurGuShenUnLockId > 0)
        {
            selectGuShenUnitId = GuShenData.CurGuShenUnLockId;
            // Set to -1 once used, so the just-unlocked god is chosen only the first time the
            // panel builds its list.
            GuShenData.CurGuShenUnLockId = -1;
        }
        else
        {
            // Scans in grid order and stops at the first god with a red point.
            for (int i = 0; i < m_GuShenGrid.transform.childCount; i++)
            {
                var trans = m_GuShenGrid.transform.GetChild(i);
                if (trans != null)
                {
                    if (GuShenData.CheckGuShenUnitRedPoint(int.Parse(trans.name)))
                    {
                        selectGuShenUnitId = int.Parse(trans.name);
                        break;
                    }
                }
            }
        }
        Transform trs = m_GuShenGrid.transform.Find(selectGuShenUnitId.ToString());
        if (trs != null)
        {
            OnGuShenUnitBtnClick(trs.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Rebuilds the model only when no model exists or its config id differs from the god's
    /// FakeObjId; otherwise it shows the existing model again.
    /// </summary>
    private void UpdateGuShenModel()
    {
        if (CurGuShenId < 0)
        {
            return;
        }
        FB_OldGodUnitBase oldGodData = (FB_OldGodUnitBase)FB_OldGodUnitBaseProvider.Instance.GetDataById(CurGuShenId);

        if (oldGodData == null)
        {
            return;
        }
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != oldGodData.FakeObjId)
        {
            m_FakeObj.initFakeObject(oldGodData.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
        UpdateSkinnedMeshRenderer();
    }

    /// <summary>
    /// Brings back the model that ZhuZhanBtnOnClick hid before opening the main-battle window.
    /// </summary>
    private void CloseGuShenZhuZhanTip()
    {
        if (m_FakeObj != null)
            m_FakeObj.ShowFakeObj();
    }

    /// <summary>
    /// The wing node at Model/Bone001 is shown only for unlocked gods. If the node is missing, the
    /// gray shader values are not touched either.
    /// </summary>
    private void UpdateSkinnedMeshRenderer()
    {
        if (m_FakeObj == null)
        {
            return;
        }

        GameObject fakeModel = m_FakeObj.FakeObjModel;

        //翅膀模型挂点：Model/Bone001
        Transform trs = fakeModel.transform.Find("Model/Bone001");

        if (trs == null)
        {
            return;
        }
        bool isUnLockGs = GuShenData.IsUnLockGuShenById(CurGuShenId);

        //只有解锁了才显示翅膀
        trs.gameObject.SetActive(isUnLockGs);

        if (!isUnLockGs)
        {
            //未解锁，灰白色
            SkinnedMeshRenderer[] skinnerMeshArr = fakeModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Locked gods get _GrayPow 0 and unlocked gods get _GrayPow 1, both with _GrayRange 1,
            // on every skinned mesh including inactive ones.
            for (int i = 0; i < skinnerMeshArr.Length; i++)
            {
                skinnerMeshArr[i].material.SetFloat("_GrayRange", 1.0f);
                skinnerMeshArr[i].material.SetFloat("_GrayPow", 0.0f);
            }
        }
        else
        {
            //已解锁，正常
            SkinnedMeshRenderer[] skinnerMeshArr = fakeModel.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < skinnerMeshArr.Length; i++)
            {
                skinnerMeshArr[i].material.SetFloat("_GrayRange", 1.0f);
                skinnerMeshArr[i].material.SetFloat("_GrayPow", 1.0f);
            }

        }
    }

    /// <summary>
    /// The check mark is updated before the table lookup. If the new main god has no config, the
    /// left backgrounds and the success tip are skipped.
    /// </summary>
    private void UpdateZhuZhanGuShen()
    {
        IsShowOptionCheck();

        FB_OldGodUnitBase zhuzhanGuShenData = (FB_OldGodUnitBase)FB_OldGodUnitBaseProvider.Instance.GetDataById(GuShenData.ZhuZhanGuShenId);
        if (zhuzhanGuShenData == null)
        {
            return;
        }

        for (int i = 0; i < m_GuShenGrid.transform.childCount; i++)
        {
            Transform trs = m_GuShenGrid.transform.GetChild(i);
            if (trs != null)
            {
                // Each left entry updates its own main-battle background, so the old main god's
                // marker is cleared along with the new one being set.
                this.CheckAndAddComp<GuShenLeftUnit>(trs.gameObject).IsShowZhuZhanBg();
            }
        }
        //设置主战古神成功
        MessageTipManager.ShowTips(26606, zhuzhanGuShenData.Name);
    }

    /// <summary>
    /// The check is shown only when the god in view is the one set as main.
    /// </summary>
    private void IsShowOptionCheck()
    {
        m_OptionCheck.SetActive(GuShenData.ZhuZhanGuShenId == CurGuShenId);
    }

    /// <summary>
    /// Returns early when the unlocked id has no entry in the left list. Otherwise the tip is shown
    /// for any configured god, while the panel and model redraw only when it is the god in view.
    /// </summary>
    private void UpdateGuShenUnLockData(int nId)
    {
        Transform unitTrans = m_GuShenGrid.transform.Find(nId.ToString());
        if (unitTrans == null)
        {
            return;
        }

        if (CurGuShenId == nId)
        {
            // Calls UpdateRightPanel before UpdateSkinnedMeshRenderer, so the locked panel is
            // swapped out and then the model loses its gray tone.
            UpdateRightPanel();
            UpdateSkinnedMeshRenderer();
            this.CheckAndAddComp<GuShenLeftUnit>(unitTrans.gameObject).UpdateGuShenUnLockData(nId);
        }

        //解锁
        FB_OldGodUnitBase zhuzhanGuShenData = (FB_OldGodUnitBase)FB_OldGodUnitBaseProvider.Instance.GetDataById(nId);
        if (zhuzhanGuShenData != null)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(26609, zhuzhanGuShenData.Name));
        }
    }

    /// <summary>
    /// 更新右侧面板
    /// </summary>
    private void UpdateRightPanel()
    {
        //当前古神是否已解锁
        bool bUnLock = GuShenData.IsUnLockGuShenById(CurGuShenId);

        //设置面板显示
        m_UnLockPanel.SetActive(bUnLock);
        m_LockPanel.SetActive(!bUnLock);
        m_LockCenter.SetActive(!bUnLock);

        m_BGEffectPoint.SetActive(bUnLock);
        RefreshEquipAndBag();
    }

    /// <summary>
    /// 未解锁界面
    /// </summary>
    private void SetGuShenUnLockItem()
    {
        // Runs only for a locked god with config, since unlocked gods hide the panel that shows
        // this item.
        if (CurGuShenId < 0)
        {
            return;
        }
        if (GuShenData.IsUnLockGuShenById(CurGuShenId))
        {
            return;
        }

        FB_OldGodUnitBase oldGodData = (FB_OldGodUnitBase)FB_OldGodUnitBaseProvider.Instance.GetDataById(CurGuShenId);
        if (oldGodData == null)
        {
            return;
        }

        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(oldGodData.UnLockItemId);

        // The control's existing item is reused when there is one; CleanUp clears it before the
        // new id and count are set.
        CItem item = m_UnLockItem.Item == null ? new CItem() : m_UnLockItem.Item;
        item.CleanUp();
        item.ItemId = oldGodData.UnLockItemId;
        item.ItemCount = itemCount;

        m_UnLockItem.SetNeedCount(oldGodData.UnLockItemCount);
        m_UnLockItem.ChangeItem(item, bitNum);
        m_UnLockItem.SetShowGetWay(true);
        m_UnLockItem.SetBtnOnClickNoneBtn();

        // For example, owning 3 of 5 needed gives "3/5" with the 3 in quality color 5 and the red
        // point hidden; owning 5 or more gives plain text and shows the red point.
        bool hasEnough = itemCount >= oldGodData.UnLockItemCount;
        string countText = hasEnough ? itemCount.ToString() : ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], itemCount.ToString());
        //显示数字
        m_UnLockItem.SetCountLabel(countText + "/" + oldGodData.UnLockItemCount);

        //红点
        m_UnLockRedPoint.SetActive(hasEnough);
    }

    private void SetGuShenUnLockDes()
    {
        //右侧未解锁叙述
        //目前拥有#EA8000$[0]#eec989$件$GuShen.LocationSlotName1$

        int numItem = GuShenData.GetItemCountByGuShenId(CurGuShenId);
        UIManager.SetLabel(m_UnLockDes, StrDictionary.GetClientDictionaryString(26607, numItem.ToString()));
    }

    /// <summary>
    /// WrapContent刷新
    /// </summary>
    private void OnRenderWrapContent(GameObject vObj, int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        vObj.SetActive(true);

        // For example, seven items make rows [3, 3, 1], so row 2 fills cell 0 and leaves cells 1
        // and 2 blank with the bag background.
        if (nIndex < m_BagList.Count)
        {
            var bagList = m_BagList[nIndex];
            if (bagList != null)
            {
                for (int i = 0; i < BAG_COLUMNS; i++)
                {
                    GameObject go = vObj.transform.GetChild(i).gameObject;
                    go.SetActive(true);
                    if (i < bagList.Count)
                    {
                        SMDOldGodItemUnit vUnit = bagList[i];
                        if (vUnit != null)
                        {
                            GuShenItemCtrl ctrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
                            ctrl.SetDoubleClick(OnBagUnitDoubleClick);
                            ctrl.ChangeItem(vUnit);
                            ctrl.IsShowBtn(true);
                            // The combat arrow and highlight come from GuShenData for each item;
                            // the new-item tag is updated by the control itself.
                            ctrl.CanShowCombatArrow(GuShenData.CanShowCombatArrow(vUnit));
                            ctrl.SetLight(GuShenData.CanShowBetterItemInBag(vUnit));
                            ctrl.UpdateNewTitle();
                        }
                    }
                    else
                    {
                        GuShenItemCtrl ctrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
                        ctrl.IsShowBagItemBg = true;
                        ctrl.SetDoubleClick(OnBagUnitDoubleClick);
                        ctrl.ChangeItem(null);
                        ctrl.CanShowCombatArrow(false);
                    }
                }
                // The return skips the empty-row branch; only a null row in m_BagList reaches the
                // end of the method without drawing.
                return;
            }
        }
        else
        {
            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject go = vObj.transform.GetChild(i).gameObject;
                go.SetActive(true);
                GuShenItemCtrl ctrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
                ctrl.IsShowBagItemBg = true;

                ctrl.ChangeItem(null);
                ctrl.CanShowCombatArrow(false);
            }
        }
    }

    /// <summary>
    /// 处理古神界面自动选择物品
    /// </summary>
    /// <param name="_selectItemGuid">别的地方跳转过来的物品guid</param>
    private void OnInitSelectItem(long _selectItemGuid)
    {
        // Searches the current rows in order and stops at the first match. The match is only shown
        // in the top-right control, while the left list stays on the current god.
        bool isBreak = false;
        //找到对应的物品，默认选中，当前GuShenUI停留的古神不变
        //遍历找到对应的那一格
        for (int i = 0; i < m_BagList.Count; i++)
        {
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                if (m_BagList[i].Count > j && m_BagList[i][j] != null && m_BagList[i][j].Guid == _selectItemGuid)
                {
                    if (m_TempShowItem == null)
                    {
                        return;
                    }

                    m_TempShowItem.SetDoubleClick(OnBagUnitDoubleClick);
                    m_TempShowItem.ChangeItem(m_BagList[i][j]);                    
                    m_TempShowItem.IsShowBtn(true);
                    m_TempShowItem.CanShowCombatArrow(false);
                    // The simulated click acts as if the player had tapped the item.
                    m_TempShowItem.OnBtnOnClick();

                    isBreak = true;
                    break;
                }
            }
            if (isBreak)
            {
                break;
            }
        }
    }

    /// <summary>
    /// 根据筛选条件刷新背包界面
    /// </summary>
    private void RefreshBagBySelectType()
    {
        //重置下面wrapContent位置到顶部
        m_WrapContentHelper.ResetScroll();

        m_BagList.Clear();
        m_SelectList.Clear();
        m_OnEquipClickList.Clear();

        GetBagListBySelect();

        m_WrapContentHelper.Refresh((int)ESortFunctionIndexType.EffectScore);
    }

    /// <summary>
    /// 刷新装备和背包
    /// </summary>
    private void RefreshEquipAndBag()
    {
        //当前古神是否已解锁
        bool bUnLock = GuShenData.IsUnLockGuShenById(CurGuShenId);

        UpdateGuShenBagList();

        RefreshEquip();
        ReEquipRedPoint();
        ReGuShenUnitRedPoint();

        if (bUnLock)
        {
            RefreshBagBySelectType();
            ReLevelUpBtnRedPoint();
        }
        else
        {
            SetGuShenUnLockItem();
            SetGuShenUnLockDes();
        }
    }

    /// <summary>
    /// 当前古神背包信息
    /// </summary>
    private void UpdateGuShenBagList()
    {
        // Keeps bag items whose config GodId is the current god or 0; items with no config are
        // left out.
        m_CurGuShenBagList.Clear();

        for (int i = 0; i < GuShenData.BagItemList.Count; i++)
        {
            var itemUnit = GuShenData.BagItemList[i];
            if (itemUnit != null)
            {
                FB_OldGodItemBase itemData = (FB_OldGodItemBase)FB_OldGodItemBaseProvider.Instance.GetDataById(itemUnit.Id);

                if (itemData != null)
                {
                    // A GodId of 0 marks an item that shows in every god's bag.
                    if (itemData.GodId == CurGuShenId || itemData.GodId == 0)
                    {
                        m_CurGuShenBagList.Add(itemUnit);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sorts a copy of the current god's bag, splits it by the selected slot, then cuts it into
    /// rows. For example, slot 2 with sorted [A(1), B(2), C(3), D(2)] gives [B, D, A, C], which
    /// becomes rows [B, D, A] and [C].
    /// </summary>
    private void GetBagListBySelect()
    {
        m_OtherBagList.Clear();
        m_SortBagList.Clear();

        m_SortBagList.AddRange(m_CurGuShenBagList);
        m_SortBagList.Sort((SMDOldGodItemUnit x, SMDOldGodItemUnit y) =>
        {
            return GuShenData.CompareToBag(x, y);
        });



        if (m_SelectComponent == -1)
        {
            // With no slot filter the two split lists stay empty, so the appends below add
            // nothing.
            m_SelectList.AddRange(m_SortBagList);
        }
        else
        {
            for (int i = 0; i < m_SortBagList.Count; i++)
            {
                var itemUnit = m_SortBagList[i];

                FB_OldGodItemBase itemData = (FB_OldGodItemBase)FB_OldGodItemBaseProvider.Instance.GetDataById(itemUnit.Id);

                // The item config lookup has no null check here, unlike UpdateGuShenBagList.
                if (m_SelectComponent != itemData.Component)
                {
                    m_OtherBagList.Add(itemUnit);
                }
                else
                {
                    m_OnEquipClickList.Add(itemUnit);
                }
            }
        }

        m_SelectList.AddRange(m_OnEquipClickList);
        if (m_OtherBagList.Count != 0)
        {
            m_SelectList.AddRange(m_OtherBagList);
        }

        // Full rows get new lists. Any remainder goes into the reused m_ResidueBagList as the last
        // row; for example, 8 items give rowCount 2 and residue 2.
        int rowCount = m_SelectList.Count / BAG_COLUMNS;
        int residue = m_SelectList.Count % BAG_COLUMNS;

        for (int i = 0; i < rowCount; i++)
        {
            List<SMDOldGodItemUnit> bagList = new List<SMDOldGodItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                bagList.Add(m_SelectList[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(bagList);
        }

        if (residue > 0)
        {
            m_ResidueBagList.Clear();
            for (int k = 0; k < residue; k++)
            {
                m_ResidueBagList.Add(m_SelectList[rowCount * BAG_COLUMNS + k]);
            }

            m_BagList.Add(m_ResidueBagList);
        }
    }

    #region 装备与分解
    /// <summary>
    /// 分解成功
    /// </summary>
    private void GuShenDecomposeSuccess()
    {
        // The decompose effect is played with a lifetime of 2000.
        EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, m_DecomposeEffectPoint, 0, DECOMPOSE_EFFECT_NAME, 2000);
    }

    /// <summary>
    /// 装备成功
    /// </summary>
    private void OnEquipSuccess(int nGuShenId, int component)
    {
        // Events for other gods are ignored, since the slot effect parents belong to the god in
        // view; component is 1-based.
        if (nGuShenId != CurGuShenId)
        {
            return;
        }

        GameObject effectParent = m_QualityEffectList[component - 1];
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EQUIP_EFFECT, effectParent, 0, "WSUIeffect/" + EQUIP_EFFECT, 900);
    }

    /// <summary>
    /// Adds all five quality effects under each of the six slot parents, for 30 hidden instances
    /// that FireEffect later turns on by name.
    /// </summary>
    private void InitEquipEffect()
    {
        for (int j = 0; j < m_QualityEffectList.Length; j++)
        {
            GameObject effectParent = m_QualityEffectList[j];
            for (int i = 0; i < m_QualityEffectPerfb.Length; i++)
            {
                GameObject go = NGUITools.AddChild(effectParent, m_QualityEffectPerfb[i], false);
                // The "(Clone)" suffix is removed so FireEffect can find each instance by its
                // plain prefab name.
                go.name = go.name.Replace("(Clone)", "");
                go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 当前古神装备情况
    /// </summary>
    private void RefreshEquip()
    {
        //装备信息
        GetEquitList();

        for (int i = 0; i < m_EquipCtrlList.Length; i++)
        {
            m_EquipCtrlList[i].gameObject.SetActive(false);
            m_EquipLevelList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_EquipAddList.Length; i++)
        {
            m_EquipAddList[i].SetActive(true);
        }

        UnFireEffect();

        //显示已装备的装备
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDOldGodItemUnit unit = m_EquipList[i];
            if (unit != null)
            {
                FB_OldGodItemBase data = (FB_OldGodItemBase)FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
                if (data != null)
                {
                    int component = data.Component;
                    // Items whose Component is not a valid slot number are skipped, so the index
                    // math below stays in range.
                    if (GuShenData.IsEGuShenComponent(component))
                    {
                        GuShenItemCtrl ctrl = m_EquipCtrlList[data.Component - 1];
                        GameObject qualityEffectTrans = m_QualityEffectList[component - 1];
                        if (ctrl != null)
                        {
                            // The control is renamed to the item's config id when it is shown.
                            ctrl.gameObject.name = unit.Id.ToString();
                            ctrl.gameObject.SetActive(true);
                            ctrl.IsShowBtn(true);
                            ctrl.ChangeItem(unit);

                            Transform qualityIconTrans = ctrl.transform.Find("QualityIcon");
                            if (qualityIconTrans != null)
                            {
                                qualityIconTrans.gameObject.SetActive(true);

                                //品质icon
                                UIManager.SetSprite(qualityIconTrans.GetComponent<UISprite>(), GetSpriteByQuality(data.Quality));
                            }

                            //关闭GuShenItemCtrl上面的主动装备上去的特效
                            ctrl.transform.Find("QualityEffect").gameObject.SetActive(false);
                            ctrl.SetNewTitle(false);
                            ctrl.IsShowStarRoot(false, 0);
                            ctrl.SetStep(false);

                            //展示装备上的星级和显示
                            ShowEquipStarCount(component, unit.StarCount, data);
                        }

                        // Hiding the Add button also stops OnEquipClick for a filled slot, since
                        // that button is its only trigger.
                        m_EquipAddList[component - 1].SetActive(false);

                        if (qualityEffectTrans != null)
                        {
                            FireEffect((EEquipQuality)data.Quality, qualityEffectTrans);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 品质图标
    /// </summary>
    private string GetSpriteByQuality(int quality)
    {
        string result = "";
        switch (quality)
        {
            case (int)EItemQuality.Commone:
                {
                    result = "xingyuquality_blue";
                }
                break;
            case (int)EItemQuality.Fine:
                {
                    result = "xingyuquality_purple";
                }
                break;
            case (int)EItemQuality.Rare:
                {
                    result = "xingyuquality_orange";
                }
                break;
            case (int)EItemQuality.Epic:
                {
                    result = "xingyuquality_red";
                }
                break;
            case (int)EItemQuality.Legend:
                {
                    result = "xingyuquality_gold";
                }
                break;
        }
        return result;
    }

    /// <summary>
    /// Shows the first starcount star children and hides the rest; for example, 3 stars with 5
    /// children shows 0 to 2 and hides 3 and 4.
    /// </summary>
    private void ShowEquipStarCount(int component, int starcount, FB_OldGodItemBase data)
    {
        m_EquipLevelList[component - 1].SetActive(true);
        Transform tr = m_EquipLevelList[component - 1].transform.Find("StarRoot");

        for (int i = 0; i < tr.childCount; i++)
        {
            if (i < starcount)
            {
                tr.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                tr.GetChild(i).gameObject.SetActive(false);
            }
        }

        //重新排序
        tr.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 先取消装备界面的所有特效
    /// </summary>
    private void UnFireEffect()
    {
        for (int i = 0; i < m_QualityEffectList.Length; i++)
        {
            Transform effectTrans = m_QualityEffectList[i].transform;
            for (int j = 0; j < effectTrans.childCount; j++)
            {
                effectTrans.GetChild(j).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 装备后显示装备特效
    /// </summary>
    private void FireEffect(EEquipQuality quality, GameObject effectGo)
    {
        string effectName = "";

        switch (quality)
        {
            case EEquipQuality.Commone:
                {
                    effectName = EFFECT_EQUIP_COMMEN_BLUE;
                }
                break;
            case EEquipQuality.Fine:
                {
                    effectName = EFFECT_EQUIP_COMMEN_PURPLE;
                }
                break;
            case EEquipQuality.Rare:
                {
                    effectName = EFFECT_EQUIP_COMMEN_ORANGE;
                }
                break;
            case EEquipQuality.Epic:
                {
                    effectName = EFFECT_EQUIP_COMMEN_RED;
                }
                break;
            case EEquipQuality.Legend:
                {
                    effectName = EFFECT_EQUIP_COMMEN_GOLD;
                }
                break;
        }

        effectGo.transform.Find(effectName).gameObject.SetActive(true);
    }

    /// <summary>
    /// 获取已装备的装备列表
    /// </summary>
    private void GetEquitList()
    {
        // Cleared first so a god with no unit data shows all slots empty.
        m_EquipList.Clear();
        SMDOldGodUnit godUnit = GuShenData.GetOldGodUnitById(CurGuShenId);
        if (godUnit == null)
        {
            return;
        }

        m_EquipList.AddRange(godUnit.EquipList);
    }

    private void OnEquipClick(GameObject go)
    {
        int component;
        // The Add button's parent is named by its slot number. If the name does not parse, the
        // previous filter stays and the bag is redrawn anyway.
        if (int.TryParse(go.transform.parent.name, out component))
        {
            m_SelectComponent = component;
        }
        // This redraws the bag with the slot filter only; nothing is sent to the server.
        RefreshBagBySelectType();
    }
    #endregion

    /// <summary>
    /// 升级成功
    /// </summary>
    private void OnLevelUpSuccess(GC_OldGodItemLevelUp_Ret vMsg)
    {
        // A null message causes no refresh.
        if (vMsg == null)
        {
            return;
        }
        ReGuShenUnitRedPoint();
        ReLevelUpBtnRedPoint();
    }

    /// <summary>
    /// 装备红点
    /// </summary>
    private void ReEquipRedPoint()
    {
        for (int i = 0; i < m_EquipCtrlList.Length; i++)
        {
            // Slot red points use 1-based slot numbers, so index i asks about slot i + 1.
            m_EquipRedPointList[i].SetActive(GuShenData.CheckEquipRedPointByComponent(CurGuShenId, i + 1));
        }
    }

    /// <summary>
    /// 主战红点
    /// </summary>
    private void ReZhuZhanRedPoint()
    {
        bool showRedPoint = GuShenData.CheckZhuZhanRedPointById(CurGuShenId);
        m_ZhuZhanRedPoint.SetActive(showRedPoint);
    }

    /// <summary>
    /// 左侧列表
    /// </summary>
    private void ReGuShenUnitRedPoint()
    {
        for (int i = 0; i < m_GuShenGrid.transform.childCount; i++)
        {
            Transform trs = m_GuShenGrid.transform.GetChild(i);
            if (trs != null)
            {
                // Each left entry works out its own red point state.
                this.CheckAndAddComp<GuShenLeftUnit>(trs.gameObject).IsShowRedPoint();
            }
        }
    }

    /// <summary>
    /// 升级按钮
    /// </summary>
    private void ReLevelUpBtnRedPoint()
    {
        m_LvelUpRedPoint.SetActive(GuShenData.CheckLevelUpRedPoint(CurGuShenId));
    }

    #region 按钮事件
    /// <summary>
    /// 左侧滑动列表
    /// </summary>
    private void OnGuShenUnitBtnClick(GameObject go)
    {
        int curGuShenUnitId = -1;
        // The entry's name holds the god id set in OnInitGuShenUnitList; a name that does not
        // parse is ignored.
        if (int.TryParse(go.name, out curGuShenUnitId))
        {
            if (curGuShenUnitId < 0)
            {
                return;
            }

            if (curGuShenUnitId == CurGuShenId)
            {
                return;
            }

            FB_OldGodUnitBase gsData = (FB_OldGodUnitBase)FB_OldGodUnitBaseProvider.Instance.GetDataById(curGuShenUnitId);
            if (gsData == null)
            {
                return;
            }

            // The previous selection is found by the old CurGuShenId and unmarked before the id
            // changes.
            Transform lastTrans = m_GuShenGrid.transform.Find(CurGuShenId.ToString());
            if (lastTrans != null)
            {
                this.CheckAndAddComp<GuShenLeftUnit>(lastTrans.gameObject).IsShowSelectBg(false);
            }

            // The id must be set before the calls below, because each of them reads CurGuShenId.
            CurGuShenId = curGuShenUnitId;
            UpdateGuShenModel();
            IsShowOptionCheck();
            UpdateRightPanel();
            ReZhuZhanRedPoint();

            this.CheckAndAddComp<GuShenLeftUnit>(go).IsShowSelectBg(true);
        }
    }

    /// <summary>
    /// 双击古神进行装备
    /// </summary>
    private void OnBagUnitDoubleClick(GameObject go)
    {
        // The request carries the current god and the item guid. The panel itself does not change
        // here and waits for the refresh events.
        GuShenItemCtrl itemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
        if (itemCtrl == null)
        {
            return;
        }

        if (itemCtrl.ItemUnit == null)
        {
            return;
        }

        CG_EquipOldGod_Ask msg = new CG_EquipOldGod_Ask();
        msg.GodId = CurGuShenId;
        msg.Guid = itemCtrl.ItemUnit.Guid;
        NetworkSystem.Instance.SendMessage(msg);

        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// 双击古神脱下
    /// </summary>
    private void OnEquipUnitDoubleClick(GameObject go)
    {
        // The unequip request mirrors the equip request but uses a different message type; open
        // tips are closed right after sending.
        GuShenItemCtrl itemCtrl = this.CheckAndAddComp<GuShenItemCtrl>(go);
        if (itemCtrl == null)
        {
            return;
        }

        if (itemCtrl.ItemUnit == null)
        {
            return;
        }

        CG_UnEquipOldGod_Ask msg = new CG_UnEquipOldGod_Ask();
        msg.GodId = CurGuShenId;
        msg.Guid = itemCtrl.ItemUnit.Guid;
        NetworkSystem.Instance.SendMessage(msg);

        UIManager.CloseAllTipUI();
    }

    /// <summary>
    /// 主战按钮
    /// </summary>
    private void OptionBtnOnClick()
    {
        // A locked god cannot be set as main; tip 26605 is shown and no request is sent.
        if (!GuShenData.IsUnLockGuShenById(CurGuShenId))
        {
            MessageTipManager.ShowTips(26605);
            return;
        }
        CG_SelectOldGod_Ask msg = new CG_SelectOldGod_Ask();
        msg.GodId = CurGuShenId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void ZhuZhanBtnOnClick()
    {
        if (m_FakeObj != null)
        {
            // The model is hidden while the main-battle window is open and shown again by
            // CloseGuShenZhuZhanTip.
            m_FakeObj.HideFakeObj(false);
        }
        // Runs once the window is open: it passes the current god to the window, marks that god's
        // main-battle red point as seen, then refreshes the local, left-list, global and tab red
        // points.
        UIManager.ShowUI(UIInfo.GuShen_ZhuZhanUI, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_GuShenZhuZhanOpen, CurGuShenId);
            GuShenData.SetZhuZhanRedPointById(CurGuShenId);
            ReZhuZhanRedPoint();
            ReGuShenUnitRedPoint();
            GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint);
        });
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);
    }


    /// <summary>
    /// 分解按钮
    /// </summary>
    private void DecomposeBtnClick()
    {
        UIManager.ShowUI(UIInfo.GuShen_DecomposeUI);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);
    }

    /// <summary>
    /// 升级按钮
    /// </summary>
    private void LevelUpBtnOnClick()
    {
        // The level-up window reads the god from GuShenData, so it is set before the window opens.
        GuShenData.LevelUpSelectGuShenId = CurGuShenId;
        UIManager.ShowUI(UIInfo.GuShenLevelUpUI);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);
    }

    /// <summary>
    /// 解锁按钮
    /// </summary>
    private void UnLockBtnOnClick()
    {
        // The request is sent without checking item counts; the result comes back through the
        // unlock event handled by UpdateGuShenUnLockData.
        CG_UnlockOldGod_Ask msg = new CG_UnlockOldGod_Ask();
        msg.GodId = CurGuShenId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 属性界面
    /// </summary>
    private void AttrBtnOnClick()
    {
        UIManager.ShowUI(UIInfo.GuShenAttrUI);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);
    }

    /// <summary>
    /// 帮助按钮
    /// </summary>
    private void HelpBtnOnClick()
    {
        // Each literal backslash-n pair in the help text is turned into a real line break before
        // the box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(26601).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(26600));

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.OPEN_UI_3);

    }

    #endregion
}
