/*
 * Drives a tabbed character popup: a right-side diamond tab bar switches between attributes, the
 * backpack, achievements, titles, the JuHun and LingBao pages and a collection view, and the bag
 * page has its own sub-tabs for all items, equipment, consumables, decomposition and a warehouse.
 * Sub panels are taken from an object pool or loaded by UI id, and each load callback checks
 * m_AlreadyLoadElement so a panel is attached only once per opening. Bag contents are copied from
 * BackPack into the fixed-size m_ShowList array, which a wrapping scroll view reads through
 * OnGotoBack to fill a small set of reused cells, with locked-slot buttons placed after the last
 * real slot. Item events registered in RegisterEvent patch single m_ShowList slots instead of
 * rebuilding the list. GetTabBtns does the setup and ends in Start, which opens the page named by
 * the cached UI index, and OnPreDestroy hands the pooled pieces back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using UnityEngine;
using Games.Item;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using Games.Packets;
using Games.Chat;

public class UIBagCtrl : PopUIControl
{
    /// <summary>
    /// Values are the indices of the right-side diamond tabs. SwitchPanelActiveById switches on
    /// them, the same numbers are stored with UIManager.AddCacheUIInfo (0 for attributes through 6
    /// for collection) and read back by SwitchPanel, and the common page index passed to
    /// SetPanelActiveOfCommond is the value plus one.
    /// </summary>
    private enum DiamondTabType
    {
        InvalidTab = -1,
        attrTab = 0,
        bagTab,
        achTab,
        titTab,
        juHunTab,
        lingBaoTab,
        CollectTab,
    }
    
    /// <summary>
    /// Chooses which of the three attribute sub-panels, and which matching tab highlight, SetPanel
    /// turns on.
    /// </summary>
    private enum AttPanelType
    {
        Standard = 0,
        Advance = 1,
        Special = 2
    }

    private enum ItemOfShowType
    {
        Invalid = -1,
        IconSpt,
        CountTxt,
        HighLightSpt,
        CDAlphaSpt
    }

    private enum SplitStringType
    {
        ItemTitle,                  //物品标记
        ItemNumber,                 //物品item下标
        ItemClass,                  //物品类型
        ItemSubClass,               //物品子类型
        ItemQuality,                //物品品质
        ItemLevel,                  //物品等级
        ItemId,                     //物品Id
        ItemGuid                    //物品的GUid
    }

    /// <summary>
    /// Sub-tabs of the bag page. AllItemTab, EquipmentTab, ConsumTab and ResolveTab fill m_ShowList
    /// from BackPack through CalShowArrayList, while the three warehouse values are handed to
    /// WarehouseUILogic through ToSwitchChildItems2.
    /// </summary>
    public enum TabType
    {
        InvalidTab = -1,
        AllItemTab = 1,
        EquipmentTab = 2,
        ResolveTab = 3,
        WarehouseTab = 4,
        WareHouseEquipTab = 5,
        WareHouseConsumTab = 6,
        ConsumTab = 7,
    }

    private const string item_title = "Item_";
    private const string lock_flag = "Lock";
    private const string splitLine = "_";
    private const char split_flag = '_';
    private const char backlash_flag = '/';

    /// <summary>
    /// Display value passed with every ChangeItem call on bag and decompose cells; GetTabBtns
    /// replaces it with Utils.GetBitNumOfItemShowTypeList(2101).
    /// </summary>
    private int m_bagItemCtrlBitNum = 1048575;
    /// <summary>
    /// Same kind of value for the cost cell of the unlock popup; GetTabBtns replaces it with
    /// Utils.GetBitNumOfItemShowTypeList(1502).
    /// </summary>
    private int m_unLockItemCtrlBitNum = 1048575;
    #region superpanel&tab

    private GameObject MainPlayerShow;

    private GameObject ResolveItemPanel;

    private GameObject ResolveItemPanelPrefab;

    private GameObject WarehousePanel;

    private GameObject ItemObj;

    private Transform DecomposeList;

    private UILabel _BackpackCapacity;

    private GameObject m_equipDecomposePanel;

    private GameObject DecomposeSettingPanel;

    private Transform ToggleList;

    private UILabel DecomposeSettingLabel;

    private UILabel DecomposeDesc;

    private GameObject m_SellBtn;

    private WarehouseUILogic WarehouseLogic;

    private GameObject UnLockPanel;

    private UILabel AddCountLabel;

    private UIItemCtrl AddItemCtrl;

    private UILabel UnLockDesc;
    #endregion superpanel

    private GameObject mBagGroup;
    private GameObject mAttGroup;
    private GameObject mStandardPanel;
    private GameObject mAdvancePanel;
    private GameObject mSpecialPanel;
    private UILabel mTitleNameLabel;

    private GameObject mCombatShowRoot;
    private CombatShow m_CombatShow;

    #region tab

    private UnityEngine.Transform AllItemTab;
    private UnityEngine.Transform EquipmentTab;
    private UnityEngine.Transform ResolveTab;
    private UnityEngine.Transform WarehouseTab;
    private UnityEngine.Transform ConsumTab;

    private UnityEngine.Transform WareHouseAllItemTab;
    private UnityEngine.Transform WareHouseEquipTab;
    private UnityEngine.Transform WareHouseConsumTab;

    private UnityEngine.Transform mBottomLeftButton;
    private UnityEngine.Transform StandardTab;
    private UnityEngine.Transform AdvanceTab;
    private UnityEngine.Transform SpecialTab;

    #endregion tab

    private UICommonRightDiamondTabs m_tabsControl;
    private UICommonTitle m_title;

    private GameObject m_atrBagPanel;

    private Transform m_RightAnchor;
    private GameObject m_Table;
    private GameObject m_changeTitlePanel;
    private GameObject m_StarAttrBtn;
    private GameObject m_EquipSourceBtn;
    private Transform m_LockParent;

    private ItemWrapScrollViewContent WrapSVContent;
    private ItemWrapScrollViewContent BagWrapSVContent;
    private GameObject WrapSVContentObj;

    /// <summary>
    /// Number of pooled cells CreateItemObj makes for the wrap view, and also the look-ahead
    /// OnGotoBack uses to decide when a lock button is sent back to m_LockParent.
    /// </summary>
    private const int InitCount = 35;
    /// <summary>
    /// Cell pitch handed to ItemWrapScrollViewContent.Init.
    /// </summary>
    private const int ItemSize = 80;
    protected override int SubPanelBaseId { get { return UIInfo.BAG_POPUIBASE; } }
    protected override bool IsCommonTabs { get { return true; } }

    /// <summary>
    /// Lock buttons collected from m_LockParent in OnLoadBagOverBackCall. OnGotoBack moves them
    /// into the scroll content right after the last real slot, and Reposition, ReWrapContent,
    /// ShowBagTab and OnPreDestroy move them back to m_LockParent before layout or pooling.
    /// </summary>
    [System.NonSerialized]
    private List<UnityEngine.Transform> _LockChildList = new List<UnityEngine.Transform>();

    /// <summary>
    /// Slot array the scroll view draws: index i is the i-th cell, null is an empty cell, and the
    /// contents depend on the current filter. It is sized in GetTabBtns to the largest bag that can
    /// exist.
    /// </summary>
    private CItem[] m_ShowList;

    private GameObject m_mainPlayerTitleShow;      //显示称号界面需要隐藏的Object
    private GameObject m_mainPlayerEquipsShow;     //显示称号界面需要隐藏的MainPlayerEquipsShow

    private UILabel m_playerNamel;

    private Obj_MainPlayer m_ObjMP { get { return Singleton<ObjManager>.Instance.MainPlayer; } }

    private CItemContainer BackPack { get { return GameManager.gameManager.PlayerDataPool.BackPack; } }
    private CItemContainer EquipPack { get { return GameManager.gameManager.PlayerDataPool.EquipPack; } }
    private CItemContainer WareHouseBag { get { return GameManager.gameManager.PlayerDataPool.WarehouseData.WarehouseList; } }

    private GameObject m_CustomRedPoint = null;

    /// <summary>
    /// UI ids whose sub panel has been attached; load callbacks recycle any second arrival of the
    /// same id, and UnRegisterEvent clears the list so the next opening can attach again.
    /// </summary>
    private List<int> m_AlreadyLoadElement = new List<int>();   //已经加载的模块
    private bool m_IsJuHunSelectFirstItem = false;

    private GameObject[] m_SevenStarBtnEffects = null;
    private UIButton m_BtnSevenStar = null;
    private UISprite[] m_SprSevenStars = null;
    private UISprite m_SprSSRedPoint = null;

    private bool m_bFirstOpen = false;

    private GameObject m_ExpBlessingBtnRedPoint = null;
    private GameObject m_HuiJiRedPoint = null;

    #region bagsortingequip
    //【需求0724】package clean up
    private GameObject m_BagSetUpGo;
    /// <summary>
    /// Whether the bag set-up button may show; read once in GetTabBtns from the function-open bits
    /// and applied in OnTabsClicked and UpdateBagScrollViewSize.
    /// </summary>
    private bool m_IsOpenBagSetUp = false;
    #endregion bagsortingequip

    /// <summary>
    /// Last warehouse visibility seen by SetBagItemTabBtn; cell click handlers are rebound only
    /// when the warehouse panel's activeSelf differs from it.
    /// </summary>
    [HideInInspector]
    private bool isWareHouseOpen;
    /// <summary>
    /// Sub-tab roots used to set the highlight of the current tab. The bag and warehouse load
    /// callbacks fill it; ResolveTab and the bag's warehouse button are not stored here.
    /// </summary>
    private Dictionary<TabType, Transform> m_TabDic;
    /// <summary>
    /// Number of slots requested for unlocking; set from the clicked lock button, then capped and
    /// replaced by mSelectNum in the unlock popup.
    /// </summary>
    private int m_AddCount;
    /// <summary>
    /// The sub-tab most recently chosen, bag or warehouse; read by GotoOffTab, ToSwitchChildItems,
    /// OnDeleteItem, OnSplitItem and ClearUpItems.
    /// </summary>
    private TabType m_TabType;
    /// <summary>
    /// Last bag filter (all, equipment or consumables); used when sorting, after a tidy-up and by
    /// OnAddItem to decide whether a new item is visible.
    /// </summary>
    private TabType m_BackBagTabType;
    /// <summary>
    /// Last warehouse sub-tab; ShowWareHousePanel and OnCleanUpBtnClick redraw it, and
    /// ToSwitchChildItems skips repositioning when asked for it.
    /// </summary>
    private TabType m_WarehouseTabType;
    /// <summary>
    /// Bag filter restored by ShowBagTab when the bag page reopens; OnTabsClicked updates it only
    /// while the bag diamond tab, not the collection view, is open.
    /// </summary>
    private TabType m_LastBagTabType = TabType.AllItemTab;
    /// <summary>
    /// Diamond tab currently shown; -1 before the first switch, which lets SwitchPanelActiveById
    /// proceed on its first call and makes DealBottomLeftButtons use the bag layout.
    /// </summary>
    private int LastOpenTabIndex = -1;
    private bool isFirst;
    private CItem vNeedShowItem;
    public CItem m_curSelectCitemForLevel2PwdUnLock;
    private bool isFirstOpen;
    private MainPlayerShowRoot m_mainPlayerShow;
    /// <summary>
    /// Set when the LingBao tab opens; the next SetMainPlayerShow call that shows the model calls
    /// ShowFakeObj once and clears it.
    /// </summary>
    private bool m_isChangeTagFromLingBao;
    /// <summary>
    /// True while the collection diamond tab is the open one; it switches the bag page into its
    /// collection mode.
    /// </summary>
    private bool m_IsOpenCollectPanel;
    /// <summary>
    /// Set by ShowBagTab in collection mode, so the first SetBagItemTabBtn call after leaving it
    /// restores the default cell clicks and clears the flag.
    /// </summary>
    private bool m_IsOpenedCollectPanel;
    /// <summary>
    /// Rate limit shared by the bag and warehouse sort buttons.
    /// </summary>
    private ClientTimer sortTimer = new ClientTimer();

    #region Override
    protected override void GetTabBtns()
    {
        isFirstOpen = true;
        m_TabDic = new Dictionary<TabType, Transform>();
        m_AlreadyLoadElement = new List<int>();

        // SetAttributes has to run first: it creates m_title and m_tabsControl, which the
        // red-point calls below write into and which the close callback further down is attached
        // to.
        SetAttributes();

        m_bagItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(2101);
        m_unLockItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1502);

        // Default bag size plus the most slots that can be unlocked, so m_ShowList can hold every
        // slot the backpack can reach; CalShowArrayList logs and stops if the items still do not
        // fit.
        m_ShowList = new CItem[GameManager.gameManager.PlayerDataPool.BagSizeDefault + GameDefines.BagMaxUnlock];

        //【需求0724】package clean up
        m_IsOpenBagSetUp = CanShowSetUpBtn();

        m_AddCount = 0;

        // Starts the timer five seconds in the past with a five-second duration, so the first sort
        // request after opening passes BiggerThanDuration at once.
        sortTimer.ResetTime(Time.time - 5, 5);

        ShowAttrNewIcon(GameManager.PeiShiOpRedPoint);
        ShowSevenStarRedPoint();
        ShowAchvRedPoint(false);
        ShowJuHunRedPoint();
        ShowLingBaoRedPoint();
        HuiJiRedPoint();
        SetExpBlessingBtnRedPoint();
        SetCollectTabBtnRedPoint();
        // Asks for the achievement and title lists when the popup opens, so their pages and red
        // points have data to show.
        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();
        GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();
        // The title bar's close button runs CloseBtnOnClick, which closes the main panel and
        // removes all tabs.
        m_title.closeCallBack = CloseBtnOnClick;
        // Start picks the first page, so it comes after every field above has been set.
        Start();
    }

    private void SetAttributes()
    {
        // Slots of the root AttributeList: 0 is the cell prefab CreateItemObj clones, 1 the page
        // title label, 3 the diamond tab bar and 4 the common title that shows three bound
        // currencies.
        var attr = GetAttrList();
        ItemObj = attr.m_lstGameObj[0];
        mTitleNameLabel = attr.m_lstGameObj[1].GetComponent<UILabel>();
        m_title = this.CheckAndAddComp<UICommonTitle>(attr.m_lstGameObj[4]);
        m_title.Init((int)UIInfo.BAG, true, true,
                     MONEYTYPE.MONEY_BOUND_SILVERCOIN,
                     MONEYTYPE.MONEY_BOUND_ZUANSHI,
                     MONEYTYPE.MONEY_BOUND_SYSPOINT);
        m_tabsControl = this.CheckAndAddComp<UICommonRightDiamondTabs>(attr.m_lstGameObj[3]);
        m_tabsControl.InitTabs(m_title);
        MainPlayerShow = this.transform.Find("MainPlayer").gameObject;
        m_atrBagPanel = this.transform.Find("AtrBagPanel").gameObject;
        // Parent of the bag and attribute groups; the load callbacks recycle their asset when it
        // is null.
        m_RightAnchor = m_atrBagPanel?.transform.Find("RightAnchor");

        MainPanel = transform.Find("MainPanelInfo");

      
        MainPlayerShow.SetActive(true);
        //加载主角模型

        var mainPlayerShow = Singleton<GameObjPool>.Instance.Get<MainPlayerShowRoot>("MainPlayerShow");

        // A pooled MainPlayerShowRoot is used at once; otherwise the BAGMAINPLAYERSHOW sub panel
        // is loaded, and both paths end in OnLoadMainPlayerShowOverBackCall.
        if (mainPlayerShow != null)
        {
            OnLoadMainPlayerShowOverBackCall(mainPlayerShow.gameObject);
        }
        else
        {
            UIManager.LoadUISubPanel((int)UIInfo.BAGMAINPLAYERSHOW, OnLoadMainPlayerShowOverBackCall);
        }
    }

    public override void OnPreDestroy()
    {
        base.OnPreDestroy();

        ////加载挂载对象行，避免加载后物体隐藏
        for (int i = 0; i < _LockChildList.Count; i++)
        {
            // Lock buttons may be parented under the scroll content by OnGotoBack; moving them
            // back to m_LockParent first keeps them out of the content's children handed to the
            // item pool below.
            _LockChildList[i].parent = m_LockParent;
        }

        //回收主角挂载节点
        if (m_mainPlayerShow != null)
        {
            // Returned under the same key SetAttributes asks for, so the next opening can skip
            // loading the model.
            Singleton<GameObjPool>.Instance.Put<MainPlayerShowRoot>("MainPlayerShow", m_mainPlayerShow?.transform);
            m_mainPlayerShow = null;
        }

        //回收物品节点
        Singleton<GameObjPool>.Instance.PutAllChild<UIItemCtrl>("SquareItemBig", WrapSVContent?.transform);


        //回收战力显示位
        Transform combat = mCombatShowRoot?.transform?.Find("Combat");
        if (null != combat)
        {
            // Pooled under the key OnLoadMainPlayerShowOverBackCall uses to create it.
            Singleton<GameObjPool>.Instance.Put<CombatShow>("Combat", combat);
        }

        //回收装备页面
        if (null != mAttGroup)
        {
            // Returning the groups and nulling the fields is what makes OnAttrTabClick and
            // OnBagTabClick fetch them from the pool on the next opening.
            Singleton<GameObjPool>.Instance.Put("AttGroup", mAttGroup);
            mAttGroup = null;
        }

        //回收物品页面
        if (null != mBagGroup)
        {
            Singleton<GameObjPool>.Instance.Put("BagGroup", mBagGroup);
            mBagGroup = null;
        }
        
    }

    /// <summary>
    /// 加载主角模型回调
    /// </summary>
    private void OnLoadMainPlayerShowOverBackCall(GameObject resItem, object param1 = null)
    {
        // The model host can already be gone when the load finishes; the loaded object is then
        // destroyed instead of attached.
        if (MainPlayerShow == null)
        {
            UnityEngine.Object.Destroy(resItem);
            return;
        }

        // Attached with an identity local transform so the model sits exactly at the MainPlayer
        // anchor.
        var trans = resItem.transform;
        trans.parent = MainPlayerShow.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        m_mainPlayerShow = ComponentFactory.Inst.CheckAndCreateComponent<MainPlayerShowRoot>(resItem);


        mCombatShowRoot = resItem.transform.Find("CombatRoot").gameObject;

        m_mainPlayerTitleShow = resItem.transform.Find("TitleShow").gameObject;
        m_mainPlayerEquipsShow = resItem.transform.Find("Player").gameObject;
        // These are fixed node paths inside the loaded prefab; if one is renamed, Find returns
        // null and the .gameObject access throws.
        m_CustomRedPoint = resItem.transform.Find("Player/Container/bottomLeftButtons/custom/NewIcon").gameObject;

        mBottomLeftButton = resItem.transform.Find("Player/Container/bottomLeftButtons").transform;
        // Bottom-left buttons by child index: 0 strengthen, 1 star attribute, 2 custom, 3 change
        // title, 4 bag set-up. DealBottomLeftButtons uses the same indices to choose which pair is
        // visible.
        UIChecker.AddBtnAndClick(mBottomLeftButton.GetChild(0).gameObject, OnClickStrengthen);
        UIChecker.AddBtnAndClick(mBottomLeftButton.GetChild(1).gameObject, OnClickStarAttribute);
        UIChecker.AddBtnAndClick(mBottomLeftButton.GetChild(2).gameObject, OnClickCustomBtn);
        UIChecker.AddBtnAndClick(mBottomLeftButton.GetChild(3).gameObject, OnClickChangeTitleBtn);
        UIChecker.AddBtnAndClick(mBottomLeftButton.GetChild(4).gameObject, OnClickBagSetUpBtn);

        m_BagSetUpGo = mBottomLeftButton.GetChild(4).gameObject;
        // Run here because the bottom-left buttons only exist once the model prefab is attached,
        // and the current tab decides which of them show.
        DealBottomLeftButtons();

        Transform combatRoot = mCombatShowRoot.transform;

        // An empty CombatRoot gets a combat display from the pool or, failing that, from the
        // COMBATNUMBER sub panel; an existing child is reused. All three paths end in
        // OnLoadCombatShowRootOverCallBack.
        if (combatRoot.childCount <= 0)
        {
            CombatShow combat = Singleton<GameObjPool>.Instance.AddChild<CombatShow>("Combat", mCombatShowRoot);
            if (combat != null)
            {
                OnLoadCombatShowRootOverCallBack(combat.gameObject, null);
            }
            else
            {
                UIManager.LoadUISubPanel((int)UIInfo.COMBATNUMBER, OnLoadCombatShowRootOverCallBack);
            }
        }
        else
        {
            OnLoadCombatShowRootOverCallBack(combatRoot.GetChild(0).gameObject, null);
        }
        resItem.SetActive(true);
    }

    private void Start()
    {
        SwitchPanel();
    }

    private void SwitchPanel()
    {
        // The cached index keeps the tab in its ones digit and a flag in its tens digit: 13 opens
        // tab 3 (titles) and, since 13 / 10 is 1, also shows the jewelry popup. A negative value
        // means nothing is cached and opens tab 1, the bag.
        int nIndex = UIManager.GetCacheUIInfo();

        if (nIndex >= 0)
        {
            SwitchPanelActiveById(nIndex % 10);

            if (nIndex / 10 > 0)
            {
                //打开宝石镶嵌界面
                UIManager.ShowUI((int)UIInfo.JEWELRY_SYSTEM_POP, null);
                // After showing the popup the cache is set to 10, which by the rule above reads
                // back as tab 0 with the tens flag set.
                UIManager.AddCacheUIInfo(10);
            }
        }
        else
        {
            SwitchPanelActiveById(1);
        }
    }

    protected override void RegisterEvent()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBagSize, UpdateBagSize);
        CEventManager.Instance.RegisterEvent<long, int>(EEventType.Event_UpdateBackPackItem, OnDeleteItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateToAddBackPackCapacity, UpdateAddBackPackCapacity);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        // Collection equipment events use the same handlers as worn equipment, since both only
        // change m_ShowList slots by guid.
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateEquipedEquip);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateEquipAndUnEquip);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_AddItem, OnAddItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SortItemBag, ClearUpItems);
        CEventManager.Instance.RegisterEvent<int, string, string>(EEventType.Event_ShowPropsCompoundMsgBox, ShowPropsCompoundMsgBox);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_ShowEquipDecomposeMsgBox, ShowDecomposeMsgBox);
        CEventManager.Instance.RegisterEvent<long, int, long>(EEventType.Event_SplitItem, OnSplitItem);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_ShowItemInBag, OnShowItem);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AttrTabShowRedPoint, ShowAttrNewIcon);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AchievementTabShowRedPoint, ShowAchvRedPoint);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_TitleTabShowRedPoint, ShowTitleRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JuHunTabShowRedPoint, ShowJuHunRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCollectRedPoint, SetCollectTabBtnRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SevenStarTabShowRedPoint, ShowSevenStarRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ExpBlessingRedPoint, SetExpBlessingBtnRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, ShowLingBaoRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateHuiJiRedPoint, HuiJiRedPoint);
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnChangeName, UpdateProperties);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchToAchievementPage, SwitchToAchievementPage);
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_CombatPower, SetCombatPower);

        // Diamond tab clicks arrive as this event and go through SwitchPanelActiveById, the same
        // path cache-driven switches take.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JuHunSelectFirstItem, SelectJuHunFirstItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshSevenStarEnterBtn, RefreshSevenStarEnterBtn);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_ShowStepUpChaiJieMsgBox, ShowStepUpChaiJieMsgBox);
        CEventManager.Instance.RegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    protected override void UnRegisterEvent()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBagSize, UpdateBagSize);
        CEventManager.Instance.UnRegisterEvent<long, int>(EEventType.Event_UpdateBackPackItem, OnDeleteItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateToAddBackPackCapacity, UpdateAddBackPackCapacity);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateEquipedEquip, UpdateEquipedEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_UpdateCollectionEquip, UpdateEquipedEquip);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateEquipedAndUnEquiped, UpdateEquipAndUnEquip);        
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateReplaceCollectionEquip, UpdateEquipAndUnEquip);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_UpdateUnEquiped, UpdateUnEquiped);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_AddItem, OnAddItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SortItemBag, ClearUpItems);
        CEventManager.Instance.UnRegisterEvent<int, string, string>(EEventType.Event_ShowPropsCompoundMsgBox, ShowPropsCompoundMsgBox);
        CEventManager.Instance.UnRegisterEvent<long, int, long>(EEventType.Event_SplitItem, OnSplitItem);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_ShowEquipDecomposeMsgBox, ShowDecomposeMsgBox);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_ShowItemInBag, OnShowItem);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AttrTabShowRedPoint, ShowAttrNewIcon);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AchievementTabShowRedPoint, ShowAchvRedPoint);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_TitleTabShowRedPoint, ShowTitleRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JuHunTabShowRedPoint, ShowJuHunRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCollectRedPoint, SetCollectTabBtnRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SevenStarTabShowRedPoint, ShowSevenStarRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ExpBlessingRedPoint, SetExpBlessingBtnRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, ShowLingBaoRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateHuiJiRedPoint, HuiJiRedPoint);

        GameManager.gameManager.PlayerDataPool.AutoEquip.RemoveLookEquip();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnChangeName, UpdateProperties);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchToAchievementPage, SwitchToAchievementPage);
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_CombatPower, SetCombatPower);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchPanel, SwitchPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JuHunSelectFirstItem, SelectJuHunFirstItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshSevenStarEnterBtn, RefreshSevenStarEnterBtn);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_ShowStepUpChaiJieMsgBox, ShowStepUpChaiJieMsgBox);
        // Emptying the loaded-panel list lets the next opening attach fresh sub panels through the
        // load callbacks.
        m_AlreadyLoadElement.Clear();
        CEventManager.Instance.UnRegisterEvent<int, EKeyBoardType>(EEventType.Event_GetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent<EKeyBoardType>(EEventType.Event_GetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    private void SwitchToAchievementPage(int nAchvId)
    {
        // The achievement id is stored on HonorData before switching, so the achievement page can
        // read it when it opens.
        GameManager.gameManager.PlayerDataPool.HonorData.ToShowAchvId = nAchvId;
        int id = (int)DiamondTabType.achTab;
        SwitchPanelActiveById(id);
    }

    private void SwitchPanelActiveById(int id)
    {
        // Re-selecting the open tab does nothing.
        if (LastOpenTabIndex == id)
        {
            return;
        }

        // Set before the switch so OnBagTabClick and everything it calls know whether the
        // collection view is wanted; bag and collection share one page.
        m_IsOpenCollectPanel = id == (int)DiamondTabType.CollectTab;

        LastOpenTabIndex = id;
        switch (id)
        {
            case (int)DiamondTabType.attrTab:
                OnAttrTabClick();
                break;

            case (int)DiamondTabType.bagTab:
            case (int)DiamondTabType.CollectTab:
                OnBagTabClick();
                // Moving to the bag closes a still-open unlock popup, clears the lock button
                // highlights and lays out the capacity again.
                if (UnLockPanel != null && UnLockPanel.activeSelf)
                {
                    UnLockPanel.SetActive(false);
                    CloseLockItemSelect();
                    UpdateAddBackPackCapacity();
                }
                break;

            case (int)DiamondTabType.achTab:
                mTitleNameLabel.text = StrDictionary.GetClientDictionaryString(2003169);
                UIManager.AddCacheUIInfo(2);
                m_title.SetMoney(MONEYTYPE.MONEY_BOUND_SILVERCOIN, MONEYTYPE.MONEY_BOUND_ZUANSHI, MONEYTYPE.MONEY_BOUND_SYSPOINT);
                // Common page indices are the tab value plus one; InitPageOfCommond subtracts the
                // one again.
                SetPanelActiveOfCommond(id + 1);

                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }

                SetMainPlayerShow(false, false);
                m_atrBagPanel.SetActive(false);
                break;

            case (int)DiamondTabType.titTab:
                // The title tab keeps the model visible but in title mode, hiding the equipment
                // display and showing the title display.
                ShowTitleRedPoint(false);
                SetMainPlayerShow(true);
                m_atrBagPanel.SetActive(false);
                mTitleNameLabel.text = StrDictionary.GetClientDictionaryString(2003170);
                UIManager.AddCacheUIInfo(3);
                m_title.SetMoney(MONEYTYPE.MONEY_BOUND_SILVERCOIN, MONEYTYPE.MONEY_BOUND_ZUANSHI, MONEYTYPE.MONEY_BOUND_SYSPOINT);
                SetPanelActiveOfCommond(id + 1);

                if (m_mainPlayerEquipsShow != null)
                {
                    m_mainPlayerEquipsShow.SetActive(false);
                }

                break;
            case (int)DiamondTabType.juHunTab:
                SetMainPlayerShow(false, false);
                m_atrBagPanel.SetActive(false);
                UIManager.AddCacheUIInfo(4);
                m_title.SetMoney(MONEYTYPE.MONEY_UNBOUND_MARTIAL, MONEYTYPE.MONEY_UNBOUND_BEAUTYPOINTS, MONEYTYPE.MONEY_UNBOUND_FAIRYDEW, MONEYTYPE.MONEY_BOUND_ADVANCED_JEWELTOKEN);
                SetPanelActiveOfCommond(id + 1);
                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }

                SetMainPlayerShow(false, false);
                break;

            case (int)DiamondTabType.lingBaoTab:
                // Remembered so the next SetMainPlayerShow that shows the model calls ShowFakeObj
                // once.
                m_isChangeTagFromLingBao = true;
                SetMainPlayerShow(false, false);
                m_atrBagPanel.SetActive(false);
                UIManager.AddCacheUIInfo(5);
                m_title.SetMoney(MONEYTYPE.MONEY_BIND_LINGBAOJADE, MONEYTYPE.MONEY_BIND_LINGBAOGOLD, MONEYTYPE.MONEY_BIND_LINGBAO, MONEYTYPE.MONEY_BIND_LINGBAOSCORE, MONEYTYPE.MONEY_BIND_LINGBAOGOLD_WITHOUT_PRINTER);
                SetPanelActiveOfCommond(id + 1);
                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }

                SetMainPlayerShow(false, false);
                break;

        }

        // The tab bar highlight follows every id passed in, including ids that match no case
        // above.
        if (m_tabsControl != null)
        {
            m_tabsControl.SwitchTab(id);
        }
    }



    /// <summary>
    /// 设置按钮回调
    /// </summary>
    protected override void InitPageOfCommond(int nIndex, GameObject go)
    {

        // A null page object is ignored.
        if (go == null)
        {
            return;
        }

        // nIndex is the page index, one above the DiamondTabType value, so page 3 maps to achTab
        // (2).
        switch (nIndex -1)
        {
            case (int)DiamondTabType.achTab:
                // Page logic is initialised and registered with AddCompentList, which puts it in
                // m_ComponentBaseList; ShowAttrGroupTab and ShowBagTab deactivate everything in
                // that list.
                var achievementPanel = this.CheckAndAddComp<AchievementPanel>(go);
                achievementPanel.ProcessInit();
                AddCompentList(achievementPanel);

                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }
                SetMainPlayerShow(false, false);
                break;

            case (int)DiamondTabType.titTab:
                // The title page borrows nodes from the model's title display;
                // OnClickChangeTitleOfPage wires them before the TitlePanel component is attached.
                OnClickChangeTitleOfPage(go);
                m_atrBagPanel.SetActive(false);

                if (m_mainPlayerEquipsShow != null)
                {
                    m_mainPlayerEquipsShow.SetActive(false);
                }

                break;
            case (int)DiamondTabType.juHunTab:
                var juHunLogic = this.CheckAndAddComp<JuHunUILogic>(go);
                juHunLogic.ProcessInit();
                AddCompentList(juHunLogic);

                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }

                SetMainPlayerShow(false, false);
                break;
            case (int)DiamondTabType.lingBaoTab:
                var lingBaoLogic = this.CheckAndAddComp<LingBaoPanel>(go);
                lingBaoLogic.ProcessInit();
                AddCompentList(lingBaoLogic);

                if (mAttGroup != null && mAttGroup.activeSelf)
                {
                    mAttGroup.SetActive(false);
                }

                if (mBagGroup != null && mBagGroup.activeSelf)
                {
                    mBagGroup.SetActive(false);
                }

                SetMainPlayerShow(false, false);
                break;

        }

    }

    /// <summary>
    /// 角色战力面板
    /// </summary>
    /// <param name="resItem"></param>
    private void OnLoadCombatShowRootOverCallBack(GameObject resItem, object param1)
    {
        // A second arrival, or a missing CombatRoot, recycles the asset; otherwise the id is
        // recorded so any later duplicate is recycled too.
        if (m_AlreadyLoadElement.Contains(UIInfo.COMBATNUMBER) || mCombatShowRoot == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.COMBATNUMBER);

        m_CombatShow = ComponentFactory.Inst.CheckAndCreateComponent(resItem, typeof(CombatShow)) as CombatShow;
        // The combat value shown is the current AttrData.CombatValue; SetCombatPower refreshes it
        // the same way.
        m_CombatShow.SetCombat(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue, false);
    }

    /// <summary>
    /// 设置按钮回调
    /// </summary>
    public void OnClickChangeTitleOfPage(GameObject obj)
    {
     
        // Slots 10 to 13 and 15 to 17 of the page's AttributeList are set to nodes of the model's
        // TitleShow, so the title page works on the displayed name and title directly; slot 14
        // keeps whatever the prefab holds. The slots are set before TitlePanel is attached.
        var comp = obj.GetComponent<AttributeList>();
        comp.m_lstGameObj[10] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroName").gameObject;
        comp.m_lstGameObj[11] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroTitle/TitleNameLabel").gameObject;
        comp.m_lstGameObj[12] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroTitle/TitleImageNameSprite").gameObject;
        comp.m_lstGameObj[13] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroTitle/EffectPoint").gameObject;
        comp.m_lstGameObj[15] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow").gameObject;
        comp.m_lstGameObj[16] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroTitle").gameObject;
        comp.m_lstGameObj[17] = MainPlayerShow.transform.Find("MainPlayerShow/TitleShow/HeroTitle/EffectPoint/kongzhi/frames").gameObject;
        var titlePanel = this.CheckAndAddComp<TitlePanel>(obj);
        AddCompentList(titlePanel);
    }

    private void ShowAttrRedPoint(bool isShow)
    {
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.attrTab, isShow);
        }
    }

    /// <summary>
    /// Sets the attribute tab's new icon; ShowAttrRedPoint sets the red point on the same tab.
    /// </summary>
    private void ShowAttrNewIcon(bool isShow)
    {
        if (m_tabsControl != null)
        {
            m_tabsControl.SetNewIconState((int)DiamondTabType.attrTab, isShow);
        }
    }

    private void ShowAchvRedPoint(bool isShow)
    {
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.achTab, isShow);
        }
    }

    /// <summary>
    /// The title tab uses its new icon rather than a red point.
    /// </summary>
    private void ShowTitleRedPoint(bool isShow)
    {
        if (m_tabsControl != null)
        {
            m_tabsControl.SetNewIconState((int)DiamondTabType.titTab, isShow);
        }
    }

    private void ShowJuHunRedPoint()
    {
        bool isShow = GameManager.gameManager.PlayerDataPool.JuHunData.CanShowRedPoint();
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.juHunTab, isShow);
        }
    }

    private void ShowLingBaoRedPoint()
    {
        bool isShow = GameManager.gameManager.PlayerDataPool.LingBaoData.CanShowLingBaoTabRedPoint();
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.lingBaoTab, isShow);
        }
    }

    /// <summary>
    /// Shown only when the HuiJi function is open and CheckHuiJiRedPoint finds something
    /// affordable. It writes the bag tab's red point, which ShowSevenStarRedPoint also writes, so
    /// whichever runs last decides that tab's state.
    /// </summary>
    private void HuiJiRedPoint()
    {
        bool IsOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Function_Open_Display.Function_Open_HUIJI);
        bool isShow = CheckHuiJiRedPoint();
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.bagTab, isShow && IsOpen);
        }

        if (m_HuiJiRedPoint != null)
        {
            m_HuiJiRedPoint.gameObject.SetActive(isShow && IsOpen);
        }

    }
    /// <summary>
    /// Ids of activated badges, refilled on each CheckHuiJiRedPoint call.
    /// </summary>
    List<int> alreadyJiHuoList = new List<int>();
    public bool CheckHuiJiRedPoint()
    {
        bool result = false;
        List<Shark.SMDGoldenBadgeData> temp = GameManager.gameManager.PlayerDataPool.HuiJiData;
        alreadyJiHuoList.Clear();
        for (int i = 0; i < temp.Count; i++)
        {
            int id = temp[i].Id;
            alreadyJiHuoList.Add(id);
            int currentLv = temp[i].Level;
            // Level-up rows are keyed by id * 10000 + next level: badge 3 at level 5 looks up
            // 30006. When no row exists for the next level, that badge adds nothing.
            Shark.FB_GoldenBadgeLevelUp upLevelRedPoint = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(currentLv + 1 + id * 10000);
            if (upLevelRedPoint != null)
            {
                int currentItemCont = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(upLevelRedPoint.CostItemId);
                int costItemCont = upLevelRedPoint.CostItemCount;
                // Owning enough of the cost item for any single badge is enough for the red point.
                if (currentItemCont >= costItemCont)
                {
                    result = true;
                }
            }
        }
        // Only when no upgrade is affordable are badges not yet activated checked, each through
        // its level-1 row at id * 10000 + 1.
        if (!result)
        {
            List<Shark.FB_GoldenBadgeBase> allHuiJi = FB_GoldenBadgeBaseProvider.Instance.ListData;

            for (int i = 0; i < allHuiJi.Count; i++)
            {
                if (!alreadyJiHuoList.Contains(allHuiJi[i].Id))
                {
                    Shark.FB_GoldenBadgeLevelUp HuiJiOpen = FB_GoldenBadgeLevelUpProvider.Instance.GetDataById(allHuiJi[i].Id * 10000 + 1);
                    if (HuiJiOpen != null)
                    {
                        int currentItemCont = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(HuiJiOpen.CostItemId);
                        int costItemCont = HuiJiOpen.CostItemCount;
                        if (currentItemCont >= costItemCont)
                        {
                            result = true;
                        }
                    }
                }
            }
        }
        return result;
    }

    private void ShowSevenStarRedPoint()
    {
        // IsRedCanActiveOrLvUp gives -1 when nothing can be activated or levelled; any other value
        // lights both the bag tab and the seven-star button red point.
        bool isShow = GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp() != -1;
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.bagTab, isShow);
        }

        if (m_SprSSRedPoint != null)
        {
            m_SprSSRedPoint.enabled = isShow;
        }
    }



    private GameObject m_BagRightTabBtns;   //右侧背包tabs
    private void SetBagItemTabBtn()
    {
        // Order of checks: the collection view binds collection clicks (mode 3) on every call; the
        // first call after leaving it restores default clicks (mode 1) and clears the flag;
        // otherwise clicks are rebound only when warehouse visibility changed since the last call.
        if (m_IsOpenCollectPanel)
        {
            AddBagItemClickFunc(3);
            return;
        }

        if (m_IsOpenedCollectPanel)
        {
            AddBagItemClickFunc(1);
            m_IsOpenedCollectPanel = false;
            return;
        }

        if (WarehousePanel == null)
        {
            return;
        }

        var isNeedSetBtnFunc = false;
        // Comparing with the stored flag avoids clearing and re-adding the click handlers of every
        // cell on each call.
        if (isWareHouseOpen != WarehousePanel.activeSelf)
        {
            isWareHouseOpen = WarehousePanel.activeSelf;
            isNeedSetBtnFunc = true;
        }

        if (!isNeedSetBtnFunc)
            return;

        if (WarehousePanel.activeSelf && !m_IsOpenCollectPanel)
        {
            AddBagItemClickFunc(2);
            return;
        }
        AddBagItemClickFunc(1);

    }

    private void AddBagItemClickFunc(int type)
    {
        for (int i = 0; i < WrapSVContent.transform.childCount; i++)
        {
            var child = WrapSVContent.transform.GetChild(i);
            // Children without an AttributeList are not item cells and are skipped.
            if (child.GetComponent<AttributeList>() == null)
            {
                continue;
            }

            var ctrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject);
            if (ctrl == null)
            {
                continue;
            }

            // Single and double click handlers are both cleared first so the modes never stack.
            ctrl.ClearButtonClick();
            ctrl.ClearDoubleClick();
            switch (type)
            {
                case 1:         //右侧背包
                    ctrl.SetDefaultButtonClick();
                    break;
                case 2:         //左下仓库
                    ctrl.SetDoubleClick(WarehouseLogic.OnWarehouseItemDoubleClick, WarehouseLogic.OnItemClick);
                    break;
                case 3:         //元神印
                    // The lambda captures ctrl, so each cell's handler acts on that cell's current
                    // item when clicked.
                    ctrl.SetButtonClick(new EventDelegate(() => OnCollectEquipClick(ctrl.gameObject)));
                    break;
                default:
                    break;
            }
        }
    }

    private void OnCollectEquipClick(GameObject vObj)
    {
        var ctrl = this.CheckAndAddComp<UIItemCtrl>(vObj);
        if (ctrl == null)
        {
            return;
        }

        if (ctrl.Item == null)
        {
            return;
        }

        // One selected cell at a time: the previous one stored on PlayerDataPool.ItemCtrl is
        // unselected before this one is stored.
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }
        ctrl.SetSelect(true);
        GameManager.gameManager.PlayerDataPool.ItemCtrl = ctrl;

        // When the comparison popup is shown, the plain tip is skipped.
        if (CheckNeedToCompareEquip(ctrl.Item))
            return;

        var isLeft = true;
        // Cell position in UI-root space. A cell on the right half (x > 0) anchors its tip half an
        // icon width to its left and is marked not-left; on the left half the shift goes right.
        // With a 100-wide icon at x = 200 the anchor is x = 150; it is also raised by half the
        // icon height.
        var corner = UIRoot.list[0].transform.InverseTransformPoint(ctrl.transform.position);
        if (corner.x > 0)
        {
            corner.x -= ctrl.m_QualityIcon.width / 2;
            isLeft = false;
        }
        else
        {
            corner.x += ctrl.m_QualityIcon.width / 2;
        }
        corner.y += ctrl.m_QualityIcon.height / 2;
        Singleton<TipsManager>.Instance.ShowCommonEquipTips(corner, isLeft, ctrl.Item, true, ctrl, true);
    }

    private bool CheckNeedToCompareEquip(CItem item)
    {
        // Equipment the player's school cannot use gets no comparison.
        if (!EquipUtils.IsFitMenPai(item.GetCommonItemTab.MenPaiRequire))
        {
            return false;
        }

        // IsNotCollectionSame leaves the item to compare with in OtherPlayerData.PopItem, which is
        // shown next to the clicked item.
        if (IsNotCollectionSame(item))
        {
            GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
            GameManager.gameManager.PlayerDataPool.PopItem = item;
            Singleton<TipsManager>.Instance.ShowCommonEquipCompose(item, GameManager.gameManager.OtherPlayerData.PopItem, true, true);
            return true;
        }
        return false;
    }

    private bool IsNotCollectionSame(CItem vItem)
    {
        var max = vItem.GetEquipAttrTab;
        // Non-equipment and items without a positive guid never compare.
        if (max == null || vItem.ItemGuid <= 0)
        {
            return false;
        }

        var m = GameManager.gameManager.PlayerDataPool.SuitEquipData;
        var favClts = m.GetSuitEquipData(m.CurrentFavIndex);
        var defaultClts = m.GetSuitEquipData(m.GetDefaultSuitEquipIndex());
        // Both the favourite suit and the default suit must exist, or no comparison is made.
        if (favClts == null || defaultClts == null)
            return false;

        CItem item = null;
        var lstWorn = favClts.GetList();
        var lstContainer = defaultClts.GetList();

        // Component 8 looks through the favourite suit and then the default suit for another item
        // with the same component; every other component looks only in the favourite suit. The
        // first match with a different guid becomes PopItem and the result is true.
        if (vItem.GetEquipAttrTab.Component == 8)
        {
            var checkFav = false;
            for (var j = 0; j < lstWorn.Count; j++)
            {
                item = lstWorn[j];
                if (vItem.GetEquipAttrTab.Component == item.GetEquipAttrTab.Component && vItem.ItemGuid != item.ItemGuid)
                {
                    GameManager.gameManager.OtherPlayerData.PopItem = item;
                    return true;
                }
            }

            if (!checkFav)
            {
                for (var j = 0; j < lstContainer.Count; j++)
                {
                    item = lstContainer[j];
                    if (vItem.GetEquipAttrTab.Component == item.GetEquipAttrTab.Component && vItem.ItemGuid != item.ItemGuid)
                    {
                        GameManager.gameManager.OtherPlayerData.PopItem = item;
                        return true;
                    }
                }
            }
        }
        else
        {
            for (var j = 0; j < lstWorn.Count; j++)
            {
                item = lstWorn[j];
                if (item.GetEquipAttrTab.Component == max.Component && item.ItemGuid != vItem.ItemGuid)
                {
                    GameManager.gameManager.OtherPlayerData.PopItem = item;
                    return true;
                }
            }
        }
        return false;
    }

    private void OnTabsClicked()
    {
        // m_TabType already holds the new tab: GotoOffTab hides panels that do not belong to it,
        // then the decompose slots are emptied and decompose double-clicks removed from the bag
        // cells.
        GotoOffTab(m_TabType);
        ClearAllDecompose();
        SetItemListDoubleClick(false);

        switch (m_TabType)
        {
            case TabType.AllItemTab:
            case TabType.EquipmentTab:
            case TabType.ConsumTab:
                // Bag filters are stored as m_BackBagTabType for sorting and OnAddItem, and as
                // m_LastBagTabType only while the bag page itself is open, so ShowBagTab can
                // restore it later.
                m_BackBagTabType = m_TabType;
                if (LastOpenTabIndex == (int)DiamondTabType.bagTab)
                {
                    m_LastBagTabType = m_TabType;
                }
                SetAllTabFalse();
                break;
            case TabType.WarehouseTab:
                // Warehouse tabs are stored separately, make sure the warehouse panel is loaded
                // and shown, and clear only the warehouse tab highlights.
                m_WarehouseTabType = m_TabType;
                OnWarehousePanelSelectTrue();
                SetAllTabFalse(true);
                break;
            case TabType.WareHouseEquipTab:
                m_WarehouseTabType = m_TabType;
                OnWarehousePanelSelectTrue();
                SetAllTabFalse(true);
                break;
            case TabType.WareHouseConsumTab:
                m_WarehouseTabType = m_TabType;
                OnWarehousePanelSelectTrue();
                SetAllTabFalse(true);
                break;
        }

        // Bag set-up button visibility follows the function check made when the popup opened.
        m_BagSetUpGo.SetActive(m_IsOpenBagSetUp);
        // Click modes are settled before ToSwitchChildItems refills the cells.
        SetBagItemTabBtn();
        ToSwitchChildItems(m_TabType);

        // ResolveTab, and warehouse tabs whose panel has not loaded yet, are not in m_TabDic, so
        // no highlight is set for them here.
        if (m_TabDic.ContainsKey(m_TabType))
        {
            SetTabActive(m_TabDic[m_TabType], true);
        }

    }

    private void OnWarehousePanelSelectTrue()
    {
        // The warehouse sub panel is loaded the first time; once WarehouseLogic exists, the panel
        // is only shown.
        if (WarehouseLogic == null)
        {
            // 仓库格子加载结束后在处理
            UIManager.LoadUISubPanel((int)UIInfo.WAREHOUSE_ITEMLIST, OnLoadWarehousePanelOverCallBack);
        }
        else
        {
            ShowWareHousePanel();
        }
    }

    private void OnLoadWarehousePanelOverCallBack(GameObject resItem, object param1)
    {
        // A duplicate arrival, or no right anchor, recycles the asset.
        if (m_AlreadyLoadElement.Contains(UIInfo.WAREHOUSE_ITEMLIST) || m_RightAnchor == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.WAREHOUSE_ITEMLIST);

        WarehousePanel = resItem;
        var trans = WarehousePanel.transform;
        trans.parent = m_atrBagPanel.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        var attr = WarehousePanel.GetComponent<AttributeList>();
        // The warehouse logic receives the bag's m_Table in slot 1 before it is attached.
        attr.m_lstGameObj[1] = m_Table;
        WarehouseLogic = this.CheckAndAddComp<WarehouseUILogic>(resItem, false);
        UIChecker.AddBtnAndClick(attr.m_lstUIButton[2].gameObject, OnCleanUpBtnClick);

        WareHouseAllItemTab = attr.m_lstGameObj[6].transform;
        UIChecker.AddBtnAndClick(WareHouseAllItemTab.Find("InactiveBtn").gameObject, SwitchWarehouseTab);
        // Dictionary.Add throws on a repeated key, so the m_AlreadyLoadElement check above is what
        // keeps these three tabs from being added twice.
        m_TabDic.Add(TabType.WarehouseTab, WareHouseAllItemTab);
        

        WareHouseEquipTab = attr.m_lstGameObj[7].transform;
        UIChecker.AddBtnAndClick(WareHouseEquipTab.Find("InactiveBtn").gameObject, SwitchWareHouseEquipTab);
        m_TabDic.Add(TabType.WareHouseEquipTab, WareHouseEquipTab);

        WareHouseConsumTab = attr.m_lstGameObj[8].transform;
        UIChecker.AddBtnAndClick(WareHouseConsumTab.Find("InactiveBtn").gameObject, SwitchWareHouseConsumTab);
        m_TabDic.Add(TabType.WareHouseConsumTab, WareHouseConsumTab);

        ShowWareHousePanel();
        // Run once the panel exists so the bag cells switch to warehouse double-click mode.
        SetBagItemTabBtn();
    }

    private void ShowWareHousePanel()
    {                 
        // ProcessInit runs on every show, then the remembered warehouse tab fills its list;
        // ToSwitchChildItems2 does not reposition the bag scroll.
        WarehouseLogic.SetRootObjActive(true);
        WarehouseLogic.ProcessInit();

        ToSwitchChildItems2(m_WarehouseTabType);
    }

    public void OnTidyUpBackPack()
    {
        // Refills the bag with the last bag filter after a sort and highlights that filter again.
        ToSwitchChildItems(m_BackBagTabType);
        ClearAllDecompose();
        SetAllTabFalse();

        if (m_TabDic.ContainsKey(m_BackBagTabType))
        {
            SetTabActive(m_TabDic[m_BackBagTabType], true);
        }
    }

    /// <summary>
    /// 背包-整理按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    public void SwitchAllItemTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);

        m_TabType = TabType.AllItemTab;
        OnTabsClicked();
    }

    /// <summary>
    /// 背包-消耗品按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    public void SwitchConsumTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);

        m_TabType = TabType.ConsumTab;
        OnTabsClicked();
    }

    /// <summary>
    /// 背包-装备按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    public void SwitchEquipmentTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);

        m_TabType = TabType.EquipmentTab;
        OnTabsClicked();
    }

    public void SwitchResolveTab()
    {
        if (m_SellBtn != null)
            m_SellBtn.SetActive(false);

        // Decomposition needs level 20; below that a tip is shown and the current tab stays as it
        // was.
        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 20)
        {
            MessageTipManager.ShowTips(11639, 20);
            return;
        }

        ClearAllDecompose();

        m_TabType = TabType.ResolveTab;
        GotoOffTab(m_TabType);
        CheckResolveItemPanelSetActiveTrue();
        ToSwitchChildItems(m_TabType);

        if (ResolveTab != null)
        {
            SetTabActive(ResolveTab, true);
        }

        // Bag cells get the decompose double-click so items can be moved into the decompose slots.
        SetItemListDoubleClick(true);

        //显示分解设置
        if (DecomposeSettingLabel != null)
        {
            // DecomposeSettingLabel stays null until the resolve panel has loaded, so on the first
            // visit the label is not set here.
            UIManager.SetLabel(DecomposeSettingLabel, GetDecomposeSettingLabel(PlayerPreferenceData.DecomposeMask, false));
        }

    }

    /// <summary>
    /// 分解与切片回调
    /// </summary>
    /// <param name="resItem"></param>
	public void LoadResolveItemPanelBackCall(GameObject resItem, object param1)
    {
        // A duplicate arrival, or no bag panel, recycles the asset.
        if (m_AlreadyLoadElement.Contains(UIInfo.RESOLVEITEMPANEL) || m_atrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.RESOLVEITEMPANEL);
        ResolveItemPanel = resItem;
        var trans = ResolveItemPanel.transform;
        trans.parent = m_atrBagPanel.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        UIChecker.AddBtnAndClick(trans.Find("ResolveItemBg/BottomBtn/DecomposeBtn").gameObject, OnDecomposeBtnClick);
        ShowResolveItemPanel();
    }

    private void ShowResolveItemPanel()
    {
        // The slot container and labels are looked up on every show, then the slots get their
        // double-click handler through InitResolveItemList.
        ResolveItemPanel.SetActive(true);
        DecomposeList = ResolveItemPanel.transform.Find("ResolveItemBg/ResolveItemsContainer");
        DecomposeSettingLabel = ResolveItemPanel.transform.Find("ResolveItemBg/BottomBtn/AutoDesc").GetComponent<UILabel>();
        DecomposeDesc = ResolveItemPanel.transform.Find("ResolveItemBg/BottomBtn/Desc").GetComponent<UILabel>();
        DecomposeSettingPanel = ResolveItemPanel.transform.Find("ResolveItemBg/Center/DecomposeSetting").gameObject;
        UIManager.SetLabel(DecomposeDesc, StrDictionary.GetClientDictionaryString(11652));
        InitResolveItemList();
    }

    public void CheckResolveItemPanelSetActiveTrue()
    {
        if (ResolveItemPanel == null)
        {
            UIManager.LoadUISubPanel((int)UIInfo.RESOLVEITEMPANEL, LoadResolveItemPanelBackCall);
        }

        else
        {
            ShowResolveItemPanel();
        }
    }

    /// <summary>
    /// 背包-仓库按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    public void OpenWarehouseTab(GameObject go)
    {
        // Sorts with argument 0 before the warehouse opens, passing whether the all-items filter
        // is active.
        m_ObjMP.SortItem(0, m_BackBagTabType == TabType.AllItemTab, false);
        SwitchWarehouseTab(go);


    }

    public void SwitchWarehouseTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        m_TabType = TabType.WarehouseTab;

        OnTabsClicked();
    }

    public void SwitchWareHouseEquipTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        m_TabType = TabType.WareHouseEquipTab;
        OnTabsClicked();
    }

    public void SwitchWareHouseConsumTab(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        m_TabType = TabType.WareHouseConsumTab;
        OnTabsClicked();
    }

    /// <summary>
    /// 背包界面关闭按钮事件回调
    /// </summary>
    public void OnClickCloseWareHose(GameObject go)
    {
        // A null go means an internal call; only real clicks play the close sound.
        if (go != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        }
        // Child 0 is the inactive look and child 1 the active look; GotoOffTab sets them the other
        // way when a warehouse tab opens.
        if (WarehouseTab != null)
        {
            WarehouseTab.GetChild(0).gameObject.SetActive(true);
            WarehouseTab.GetChild(1).gameObject.SetActive(false);
        }
        if (WarehouseLogic != null)
        {
            WarehouseLogic.SetRootObjActive(false);
        }
        if (!MainPlayerShow.activeSelf)
        {
            MainPlayerShow.SetActive(true);
        }
        // Restores bag click mode and the seven-star button that was hidden while the warehouse
        // was open.
        SetBagItemTabBtn();
        SetSevenStarBtnState(true);
    }

    private void SetAllTabFalse(bool bWarehouse = false)
    {
        // Clears the highlights of either the warehouse tabs or the bag tabs, never both in one
        // call.
        if (bWarehouse)
        {
            if (WareHouseAllItemTab != null)
            {
                SetTabActive(WareHouseAllItemTab, false);
            }

            if (WareHouseEquipTab != null)
            {
                SetTabActive(WareHouseEquipTab, false);
            }

            if (WareHouseEquipTab != null)
            {
                SetTabActive(WareHouseConsumTab, false);
            }
        }
        else
        {
            if (AllItemTab != null)
            {
                SetTabActive(AllItemTab, false);
            }

            if (EquipmentTab != null)
            {
                SetTabActive(EquipmentTab, false);
            }

            if (ConsumTab != null)
            {
                SetTabActive(ConsumTab, false);
            }

            if (ResolveTab != null)
            {
                SetTabActive(ResolveTab, false);
            }
        }
    }

    private void SetTabActive(Transform t, bool bActive)
    {
        // A tab's highlighted state is its ActivityBtn child; a tab without one is left as it is.
        var tf = t.Find("ActivityBtn");
        if (tf == null)
        {
            return;
        }

        if (bActive)
            tf.gameObject.SetActive(true);
        else
            tf.gameObject.SetActive(false);
    }

    private void OffAllItemTab()
    {
        if (ResolveItemPanel != null)
        {
            ResolveItemPanel.SetActive(false);
        }
    }

    private void OffResolveTab()
    {

        MainPlayerShow.SetActive(false);
        if (WarehouseLogic != null)
        {
            WarehouseLogic.SetRootObjActive(false);
        }
    }

    private void OffWarehouseTab()
    {

        MainPlayerShow.SetActive(false);

        if (ResolveItemPanel != null)
        {
            ResolveItemPanel.SetActive(false);
        }
    }

    private void GotoOffTab(TabType FB_Type)
    {
        // Hides what does not belong to the tab being entered: bag filters hide the resolve panel,
        // the resolve tab hides the model and the warehouse, and warehouse tabs hide the model and
        // the resolve panel and switch the warehouse button to its active look.
        switch (FB_Type)
        {

            case TabType.AllItemTab:
            case TabType.EquipmentTab:
            case TabType.ConsumTab:

                OffAllItemTab();
                break;

            case TabType.ResolveTab:

                OffResolveTab();
                break;

            case TabType.WarehouseTab:
            case TabType.WareHouseEquipTab:
            case TabType.WareHouseConsumTab:
                if (WarehouseTab != null)
                {
                    WarehouseTab.GetChild(0).gameObject.SetActive(false);
                    WarehouseTab.GetChild(1).gameObject.SetActive(true);
                    SetSevenStarBtnState(false);
                }

                OffWarehouseTab();
                break;


        }
    }

    private void ToSwitchChildItems(TabType switch_to)
    {
        switch (switch_to)
        {
            case TabType.AllItemTab:
                ToShowAllChildItems();

                break;

            case TabType.EquipmentTab:
                ToShowEquipChildItems();

                break;

            case TabType.ResolveTab:
                ToShowResolveItems();

                break;

            case TabType.ConsumTab:
                ToShowConsumChildItems();

                break;
        }

        // Repositioning is skipped only when switch_to equals the remembered warehouse tab; for
        // bag filters the scroll goes back to the top.
        if (switch_to == m_WarehouseTabType)
        {
            ToAdjustItemCapacity(false);
        }
        else
        {
            ToAdjustItemCapacity(true);
        }
    }

    private void ToSwitchChildItems2(TabType switch_to)
    {
        switch (switch_to)
        {
            case TabType.WarehouseTab:
                ToShowAllWarehouseChildItems();

                break;

            case TabType.WareHouseEquipTab:
                ToShowWarehouseEquipChildItems();

                break;

            case TabType.WareHouseConsumTab:
                ToShowWarehouseConsumChildItems();

                break;

        }
        // Warehouse lists never move the bag scroll.
        ToAdjustItemCapacity(false);
    }

    private void ToAdjustItemCapacity(bool bReposition = true)
    {
        int nCount = BackPack.ContainerSize;

        // Clears the selection icons on every lock button, refreshes the count label and, when
        // asked, resets the scroll through Reposition.
        SetLockItemSelect(false, _LockChildList.Count);

        UpdateBagSize();
        if (bReposition)
            Reposition();
    }

    private void ToShowConsumChildItems()
    {

        CalShowArrayList(TabType.ConsumTab);
    }

    private void ToShowWarehouseConsumChildItems()
    {
        if (WarehouseLogic != null)
        {
            WarehouseLogic.ShowWareHouseConsum();
        }
    }

    private void ToShowAllChildItems()
    {
        CalShowArrayList(TabType.AllItemTab);
    }

    private void ToShowAllWarehouseChildItems()
    {
        if (WarehouseLogic != null)
        {
            WarehouseLogic.ShowAllWareHouseItems();
        }
    }

    private void ToShowEquipChildItems()
    {
        CalShowArrayList(TabType.EquipmentTab);
    }

    private void ToShowWarehouseEquipChildItems()
    {
        if (WarehouseLogic != null)
        {
            WarehouseLogic.ShowWareHouseEquipments();
        }
    }

    private void ToShowResolveItems()
    {
        CalShowArrayList(TabType.ResolveTab);
    }

    private string GetItemNameById(int nIndex)
    {
        string id = null;
        // Pads to three digits: 7 gives Item_007, 42 gives Item_042 and 123 stays Item_123; four
        // or more digits are used as they are.
        if (nIndex < 10)
        {
            id = "00" + nIndex.ToString();
        }
        else if(nIndex < 100)
        {
            id = "0" + nIndex.ToString();
        }
        else
        {
            id = nIndex.ToString();
        }

        return item_title + id;
    }

    private void ToShowAllItemDisplay()
    {
        if (_BackpackCapacity != null)
        {
            UIManager.SetLabel(_BackpackCapacity, GetBackCapacityContent());
        }
    }
    private string GetBackCapacityContent()
    {
        // Builds used/size, for example 37 items in a 50-slot bag gives 37/50, with a pooled
        // StringBuilder handed back after use.
        CItemContainer itemContain = GameManager.gameManager.PlayerDataPool.BackPack;
        StringBuilder capacityBuilder = MyStrBuilder.Get();
        capacityBuilder.Append(itemContain.GetItemCount());
        capacityBuilder.Append("/");
        capacityBuilder.Append(itemContain.ContainerSize);
        string result = capacityBuilder.ToString();
        MyStrBuilder.Recycle(capacityBuilder);
        return result;
    }

    public void UpdateBagSize()
    {
        ToShowAllItemDisplay();
    }

    public void CloseBtnOnClick()
    {
        SetMainPanelClose();
        RemoveAllTab();
    }

    public void OnDeleteItem(long item_guid,  int delCount = 1)
    {
        // After partial use the backpack still holds the item and the slot is redrawn with it; if
        // the lookup finds nothing and gives null, the slot empties in place and the other cells
        // keep their positions.
        var matchItem = BackPack.GetItemByGuid(item_guid);
        for (int i=0; i< m_ShowList.Length; i++)
        {
            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == item_guid)
            {
                m_ShowList[i] = matchItem;
                WrapSVContent.WrapRealIndex(i);
                break;
            }
        }

        // The stored selected cell is dropped, since it may show the item that changed.
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;

        // On the resolve tab all decompose slots are emptied, as one may hold the removed item.
        if (m_TabType == TabType.ResolveTab)
        {
            ClearAllDecomposeItem();
        }

        UpdateBagSize();
    }
    /// <summary>
    /// 刷新背包坐标
    /// </summary>
    public void UpdateAddBackPackCapacity()
    {
        // After capacity grows: refresh without moving the scroll, recompute the row count, rewrap
        // the cells and rebind the click modes.
        ToAdjustItemCapacity(false);

        //用于刷新每行的数据
        CalShowItemCount();
        ReWrapContent();
        SetBagItemTabBtn();
    }

    private void ReWrapContent()
    {
        //加载挂载对象
        if (m_LockParent != null)
        {
            // Lock buttons are taken out of the content before rewrapping; OnGotoBack places them
            // again as cells are drawn.
            for (int i = 0; i < _LockChildList.Count; i++)
            {
                _LockChildList[i].parent = m_LockParent;
            }
        }
        WrapSVContent.ReWrapContent();
    }

    /// <summary>
    /// 刷新当前背包的战力显示
    /// </summary>
    public void UpdateCombat()
    {
        if (WrapSVContent == null)
        {
            return;
        }

        int count = 0;
        for (int i = 0; i < WrapSVContent.transform.childCount; i++)
        {
            var child = WrapSVContent.transform.GetChild(i);
            if (child.GetComponent<AttributeList>() == null)
            {
                continue;
            }

            var ctrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject);
            if (ctrl == null)
            {
                continue;
            }
            if (ctrl.Item != null)
            {
                count++;
            }
            // In the collection view cells show the collection combat comparison instead of the
            // normal one.
            if (m_IsOpenCollectPanel)
            {
                ctrl.UpdateCollectionCombat();
            }
            else
            {
                ctrl.UpdateCombat();
            }
            // Stops once more filled cells have been seen than the backpack holds items.
            if (count > BackPack.ItemList.Count)
            {
                break;
            }
        }

    }

    /// <summary>
    /// 刷新装备后穿脱刷新
    /// </summary>
    /// <param name="item_guid"></param>
    public void UpdateEquipedEquip(long item_guid)
    {
        if (m_ShowList == null)
        {
            return;
        }

        // The equipped item leaves the bag; its slot becomes empty without the others moving up.
        for (int i = 0; i < m_ShowList.Length; i++)
        {
            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == item_guid)
            {
                m_ShowList[i] = null;
                break;
            }
        }
        UpdateCombat();
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        UpdateBagSize();
        // The scroll returns to the top after the change.
        if (WrapSVContent != null)
            WrapSVContent.ResetPosition(0);
    }

    /// <summary>
    /// 卸下装备后移除卸下的物品
    /// </summary>
    /// <param name="vItem"></param>
    public void UpdateUnEquiped(CItem vItem)
    {
        long item_guid = vItem.ItemGuid;
        // The removed item goes into the first empty slot; without WrapSVContent only the array is
        // changed.
        for (int i = 0; i < m_ShowList.Length; i++)
        {
            if (m_ShowList[i] == null)
            {
                m_ShowList[i] = vItem;
                if (WrapSVContent == null)
                    break;

                WrapSVContent.WrapRealIndex(i);
                break;
            }
        }
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        UpdateBagSize();
        // Followed by a redraw of every filled slot and of the combat marks.
        UpdateBagWithoutClean();
    }

    public void UpdateEquipAndUnEquip(long equip_guid, long unequip_guid)
    {
        // If the unequipped guid is not in the backpack, this is handled as a plain equip.
        var citem = BackPack.GetItemByGuid(unequip_guid);
        if (citem == null)
        {
            UpdateEquipedEquip(equip_guid);
            return;
        }

        bool bEquip = false;  
        bool bUnEquip = false;

        if (m_ShowList == null)
        {
            return;
        }
        // One pass clears the slot of the item put on and drops the item taken off into the first
        // empty slot. Since the empty check follows the clear in the same iteration, a swap
        // usually lands in the slot just vacated: equipping the item at slot 4 with slots 0 to 3
        // filled puts the old item at slot 4.
        for (int i = 0; i < m_ShowList.Length; i++)
        {
            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == equip_guid)
            {
                m_ShowList[i] = null;

                if (WrapSVContent != null)
                {
                    WrapSVContent.WrapRealIndex(i);
                }
                
                bEquip = true;
            }

            if (m_ShowList[i] == null && !bUnEquip)
            {
                m_ShowList[i] = citem;
                if (WrapSVContent != null)
                {
                    WrapSVContent.WrapRealIndex(i);
                }

                bUnEquip = true;
            }

            if (bEquip & bUnEquip)
            {
                break;
            }
        }
        UpdateCombat();
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;

        UpdateBagSize();
        UpdateBagWithoutClean();
    }

    private void OnAddItem(CItem item)
    {
        if (WrapSVContent == null)
            return;

        int index = -1;
        int emptyIndex = -1;
        // One scan finds both the slot already holding this guid, as when a stack grows, and the
        // first empty slot; the existing slot wins.
        for (int i = 0; i < m_ShowList.Length; i++ )
        {
            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == item.ItemGuid)
            {
                index = i;
                break;
            }

            if (m_ShowList[i] == null && emptyIndex < 0)
            {
                emptyIndex = i;
            }
        }

        // The remembered bag filter decides whether the item is shown: all items always, equipment
        // only if IsEquipMent, and any other filter only if IsConsumble.
        if (m_BackBagTabType == TabType.AllItemTab)
        {
            if (index >= 0)
            {
                m_ShowList[index] = item;
                WrapSVContent.WrapRealIndex(index);
            }
            else if (emptyIndex >= 0)
            {
                m_ShowList[emptyIndex] = item;
                WrapSVContent.WrapRealIndex(emptyIndex);
            }
        }
        else if (m_BackBagTabType == TabType.EquipmentTab)
        {
            if (item.IsEquipMent())
            {
                if (index >= 0)
                {
                    m_ShowList[index] = item;
                    WrapSVContent.WrapRealIndex(index);
                }
                else if (emptyIndex >= 0)
                {
                    m_ShowList[emptyIndex] = item;
                    WrapSVContent.WrapRealIndex(emptyIndex);
                }
            }
        }
        else
        {
            if (item.IsConsumble())
            {
                if (index >= 0)
                {
                    m_ShowList[index] = item;
                    WrapSVContent.WrapRealIndex(index);
                }
                else if (emptyIndex >= 0)
                {
                    m_ShowList[emptyIndex] = item;
                    WrapSVContent.WrapRealIndex(emptyIndex);
                }
            }
        }

        UpdateBagSize();
    }

    /// <summary>
    /// 分割物品
    /// </summary>
    public void OnSplitItem(long lGuid, int nCount, long lNewGuid)
    {
        // The tip shows as soon as the event arrives, even when the list is left unchanged.
        MessageTipManager.ShowTips(11660);

        var citem = BackPack.GetItemByGuid(lGuid);
        if (citem == null)
        {
            return;
        }

        // Equipment and resolve views leave the list unchanged on a split.
        if (m_TabType == TabType.EquipmentTab || m_TabType == TabType.ResolveTab)
        {
            return;
        }

        var newitem = BackPack.GetItemByGuid(lNewGuid);
        if (newitem == null)
        {
            return;
        }

        bool bNew = false;  //新
        bool bOld = false;  //老
        // The new stack fills the first empty slot and the original slot is redrawn for its
        // smaller count; the loop ends once both are done.
        for (int i = 0; i < m_ShowList.Length; i++)
        {
           
            if (m_ShowList[i] == null && !bNew)
            {
                m_ShowList[i] = newitem;
                WrapSVContent.WrapRealIndex(i);
                bNew = true;
            }

            if (m_ShowList[i] != null && m_ShowList[i].ItemGuid == lGuid)
            {
                WrapSVContent.WrapRealIndex(i);
                bOld = true;
            }

            if (bNew && bOld)
            {
                break;
            }
        }
        
    }

    /// <summary>
    /// 显示物品tips
    /// </summary>
    /// <param name="vItem"></param>
    private void OnShowItem(CItem vItem)
    {
        if (vItem == null)
        {
            return;
        }
        // Compares with the first worn item of the same component; with none, no tip appears.
        var citemlist = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < citemlist.Count; i++)
        {
            var citem = citemlist[i];
            if (vItem.GetEquipAttrTab.Component == citem.GetEquipAttrTab.Component)
            {
                Singleton<TipsManager>.Instance.ShowCommonEquipCompose(vItem, citem, true, false);
                return;
            }
        }
    }

    /// <summary>
    /// 显示合成提示框
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="title"></param>
    /// <param name="content"></param>
    private void ShowPropsCompoundMsgBox(int itemId, string title, string content)
    {
    }

    private void ShowDecomposeMsgBox(CItem vCItem)
    {
        if (m_equipDecomposePanel == null)
        {
            // The item travels through the load call's parameter so the callback can show it.
            UIManager.LoadUISubPanel((int)UIInfo.EQUIPDECOMPOSEPANEL, OnDecomposeMsgOverBackCall, vCItem);
        }
        else
        {
            ShowDecomposeMsgPanel(vCItem);
        }
    }

    private void OnDecomposeMsgOverBackCall(GameObject resItem, object param1)
    {
        // This callback and the step-up one share the EQUIPDECOMPOSEPANEL id and
        // m_equipDecomposePanel, so whichever load arrives first owns the panel and later requests
        // reuse it.
        if (m_AlreadyLoadElement.Contains(UIInfo.EQUIPDECOMPOSEPANEL) || m_atrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.EQUIPDECOMPOSEPANEL);
        m_equipDecomposePanel = resItem;
        var trans = m_equipDecomposePanel.transform;
        trans.parent = m_atrBagPanel.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        ShowDecomposeMsgPanel((CItem)param1);
    }

    private void ShowDecomposeMsgPanel(CItem vCItem1)
    {
        UIAnimationUtil.AddPopUIAnimation(2, m_equipDecomposePanel.gameObject, false);
        // ShenZhuang items use their own init on the same decompose panel component.
        if (vCItem1.GetEquipAttrTab.IsShenZhuang)
        {
            this.CheckAndAddComp<EquipDecomposePanel>(m_equipDecomposePanel).InitShenZhuangData(vCItem1);
        }
        else
        {
            this.CheckAndAddComp<EquipDecomposePanel>(m_equipDecomposePanel).InitData(vCItem1);
        }
    }

    private void ShowStepUpChaiJieMsgBox(CItem vCItem)
    {
        if (m_equipDecomposePanel == null)
        {
            UIManager.LoadUISubPanel((int)UIInfo.EQUIPDECOMPOSEPANEL, OnStepUpChaiJieMsgOverBackCall, vCItem);
        }
        else
        {
            ShowStepUpChaiJieMsgPanel(vCItem);
        }
    }

    private void OnStepUpChaiJieMsgOverBackCall(GameObject resItem, object param1)
    {
        if (m_AlreadyLoadElement.Contains(UIInfo.EQUIPDECOMPOSEPANEL) || m_atrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.EQUIPDECOMPOSEPANEL);
        m_equipDecomposePanel = resItem;
        var trans = m_equipDecomposePanel.transform;
        trans.parent = m_atrBagPanel.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        ShowStepUpChaiJieMsgPanel((CItem)param1);
    }

    private void ShowStepUpChaiJieMsgPanel(CItem vCItem1)
    {
        UIAnimationUtil.AddPopUIAnimation(2, m_equipDecomposePanel.gameObject, false);
        this.CheckAndAddComp<EquipDecomposePanel>(m_equipDecomposePanel).InitStepUpData(vCItem1);
    }

    public void OnClickCloseBackPack()
    {
        // The shader change event is fired before the BAG UI closes.
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        UIManager.CloseUI((int)UIInfo.BAG);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
    }

    /// <summary>
    /// 刷新战力显示
    /// </summary>
    public void SetCombatPower(long oldValue, long addValue)
    {
        if (m_CombatShow != null)
        {
            // The event's values are not used; the current AttrData.CombatValue is shown.
            m_CombatShow.SetCombat(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue, false);
        }
    }

    #region BagSorting



    public void OnClickClearUpItems(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        // Sorting is rate-limited by sortTimer; presses that come too early show tip 2132 and do
        // nothing else.
        if (!sortTimer.BiggerThanDuration(Time.time))
        {
            MessageTipManager.ShowTips(2132);
            return;
        }
        // The bag sort passes -1, while the warehouse paths pass 0; the flag says whether the
        // all-items filter is open.
        m_ObjMP.SortItem(-1, m_BackBagTabType == TabType.AllItemTab);

        // After sorting, the list is refilled, the cells rewrapped, the scroll reset to the top
        // and the timer restarted from now.
        OnTidyUpBackPack();
        //刷新容器
        BagWrapSVContent.ReWrapContent();
        BagWrapSVContent.ResetPosition(0);
        sortTimer.ResetTime(Time.time, -1);
    }

    public void OnCleanUpBtnClick(GameObject go)
    {
        if (!sortTimer.BiggerThanDuration(Time.time))
        {
            MessageTipManager.ShowTips(2132);
            return;
        }
        m_ObjMP.SortItem(0, m_BackBagTabType == TabType.AllItemTab);

        // Redraws and highlights the remembered warehouse tab after sorting; ToSwitchChildItems
        // skips repositioning for it.
        GotoOffTab(m_WarehouseTabType);
        ClearAllDecompose();
        ToSwitchChildItems(m_WarehouseTabType);
        SetAllTabFalse(true);

        if (m_TabDic.ContainsKey(m_WarehouseTabType))
        {
            SetTabActive(m_TabDic[m_WarehouseTabType], true);
        }

        sortTimer.ResetTime(Time.time, -1);
    }

    private void ClearUpItems(int nWarehouseIndex)
    {
        // A negative index means a bag sort and re-enters the current bag tab to refill it,
        // leaving warehouse tabs as they are; a non-negative index re-enters the current warehouse
        // tab and leaves bag tabs alone.
        if (nWarehouseIndex < 0)
        {
            switch (m_TabType)
            {
                case TabType.AllItemTab:
                    SwitchAllItemTab(null);
                    break;

                case TabType.EquipmentTab:
                    SwitchEquipmentTab(null);
                    break;

                case TabType.ConsumTab:
                    SwitchConsumTab(null);
                    break;

                case TabType.ResolveTab:
                    SwitchResolveTab();
                    break;

                case TabType.WarehouseTab:
                case TabType.WareHouseEquipTab:
                case TabType.WareHouseConsumTab:

                    break;
            }
        }
        else
        {
            switch (m_TabType)
            {
                case TabType.WarehouseTab:
                    SwitchWarehouseTab(null);
                    break;
                case TabType.WareHouseEquipTab:
                    SwitchWareHouseEquipTab(null);
                    break;
                case TabType.WareHouseConsumTab:
                    SwitchWareHouseConsumTab(null);
                    break;

            }
        }
    }

    public void OnDecomposeBtnDoubleClick(GameObject go)
    {
        UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }

        if (ctrl.Item == null)
        {
            return;
        }

        // A gray cell is already in the decompose slots, so another double-click is ignored.
        if (ctrl.IsGray)
        {
            return;
        }

        // If SetGray returns false the move is abandoned.
        if (!ctrl.SetGray())
            return;

        UIItemCtrl targetCtrl = null;
        // The item goes into the first empty decompose slot; when all are full, tip 11637 shows
        // and the source cell is ungrayed.
        if (!CanAddDecomposeItem(ctrl.Item, out targetCtrl) || targetCtrl == null)
        {
            MessageTipManager.ShowTips(11637);
            ctrl.ClearGray();
            return;
        }

        targetCtrl.ChangeItem(ctrl.Item, m_bagItemCtrlBitNum);
    }

    public void OnLeftDecomposeBtnDoubleClick(GameObject go)
    {
        UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }

        // Double-clicking a filled decompose slot empties it and compacts the rest.
        ClearDecomposeItem(ctrl);
    }

    private void SetItemListDoubleClick(bool bActive)
    {
        for (int i = 0; i < WrapSVContent.transform.childCount; i++)
        {
            var child = WrapSVContent.transform.GetChild(i);
            if (child.GetComponent<AttributeList>() == null)
            {
                continue;
            }

            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject);
            if (ctrl == null)
            {
                continue;
            }

            // true binds the decompose double-click and single click on every bag cell; false
            // removes only the double-click.
            if (bActive)
            {
                ctrl.SetDoubleClick(OnDecomposeBtnDoubleClick, OnDecomposeBtnOneClick);
            }
            else
            {
                ctrl.ClearDoubleClick();
            }
        }

    }

    private void OnDecomposeBtnOneClick(GameObject go)
    {
        // Moves the single selection highlight to this cell.
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }

        UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
        if (ctrl == null)
        {
            return;
        }

        if (ctrl.Item == null)
        {
            return;
        }

        ctrl.SetSelect(true);
        GameManager.gameManager.PlayerDataPool.ItemCtrl = ctrl;

        Vector3 corner = UIRoot.list[0].transform.InverseTransformPoint(ctrl.transform.position);

        if (corner.x > 0)
        {
            corner.x -= ctrl.m_QualityIcon.width / 2;
        }
        else
        {
            corner.x += ctrl.m_QualityIcon.width / 2;
        }

        corner.y += ctrl.m_QualityIcon.height / 2;
    }

    private void InitResolveItemList()
    {
        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (ctrl != null)
            {
                ctrl.SetDoubleClick(OnLeftDecomposeBtnDoubleClick, null);
            }
        }
    }

    private void ClearDecomposeItem(UIItemCtrl vCtrl, bool bNeedSort = true)
    {
        if (vCtrl == null)
        {
            return;
        }

        if (vCtrl.Item == null)
        {
            return;
        }

        CItem item = vCtrl.Item;
        vCtrl.ChangeItem(null, m_bagItemCtrlBitNum);

        // Sorting is optional so ClearAllDecomposeItem can empty every slot without compacting
        // after each one.
        if (bNeedSort)
        {
            SortDecomposeItem();
        }
    }

    private void ClearAllDecomposeItem()
    {
        if (DecomposeList == null)
            return;

        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (ctrl != null)
            {
                ClearDecomposeItem(ctrl, false);
            }
        }
    }

    public void OnDecomposeBtnClick()
    {
        // No filled slot shows tip 11641; no room for the products shows tip 11633.
        if (!ContainDecomposeItem())
        {
            MessageTipManager.ShowTips(11641);
            return;
        }

        //检查背包空间
        if (!m_ObjMP.CanDecomposeItem())
        {
            MessageTipManager.ShowTips(11633);
            return;
        }

        UIItemCtrl ctrl = null;
        List<CItem> items = new List<CItem>();

        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (ctrl != null && ctrl.Item != null)
            {
                items.Add(ctrl.Item);
            }
        }

        var existRareItem = false;
        var sb = MyStrBuilder.Get();

        // Rare items are listed by name in their quality colour, joined by 、, in a confirmation
        // box whose OK decomposes the list; with no rare item the list is sent at once.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].IsRareItem())
            {
                existRareItem = true;
                if(sb.Length <= 0)
                {
                    sb.Append(ChatTool.SetTextColor(ColorManager.ItemQualityColor[items[i].GetQuality()], items[i].GetName())); 
                }
                else
                {
                    sb.Append("、");
                    sb.Append(ChatTool.SetTextColor(ColorManager.ItemQualityColor[items[i].GetQuality()], items[i].GetName()));
                }
            }
        }

        var itemNames = sb.ToString();
        MyStrBuilder.Recycle(sb);

        if (existRareItem)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11640, itemNames), null,
                new MessageBoxLogic.OnOKClickParam(m_ObjMP.DecomposeOjbectItem),
                null, items, null, NGUIText.Alignment.Left);
        }
        else
        {
            m_ObjMP.DecomposeItem(items);
        }

       
    }

    public void OnClickLockedItemToAddCapacity(GameObject go)
    {
        int nAddCount = -1;
        // OnGotoBack names each lock button by its position after the last real slot plus one, so
        // the name is how many slots must be unlocked to reach it: the third lock button is named
        // 3 and asks for 3 slots.
        if (!Int32.TryParse(go.name, out nAddCount))
        {
            return;
        }

        if (nAddCount <= 0)
        {
            return;
        }

        m_AddCount = nAddCount;

        if (!m_ObjMP.CheckAddBackPackCapacity(m_AddCount))
        {
            return;
        }

        // Highlights the first nAddCount lock buttons as the slots to unlock.
        SetLockItemSelect(true, nAddCount);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);

        SetUnLockPanel();
    }

    private void SetUnLockPanel()
    {
        if (UnLockPanel == null)
        {

            UIManager.LoadUISubPanel((int)UIInfo.UNLOCK_PANEL, OnLoadUnLockPanelOverBackCall);
        }
        else
        {
            ShowUnLockPanel();
        }
    }

    private void OnLoadUnLockPanelOverBackCall(GameObject resItem, object param1)
    {
        if (m_AlreadyLoadElement.Contains(UIInfo.UNLOCK_PANEL) || m_atrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.UNLOCK_PANEL);
        UnLockPanel = resItem;
        var trans = UnLockPanel.transform;
        trans.parent = m_atrBagPanel.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        // Unlock panel slots: 0 count label, 1 cost item cell, 2 description, 3 number input, 4
        // plus, 5 minus, 6 keyboard parent, 7 keyboard prefab; button 0 confirms and button 1
        // closes.
        var attr = resItem.GetComponent<AttributeList>();
        AddCountLabel = attr.m_lstGameObj[0].GetComponent<UILabel>();
        AddItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[1]);
        UnLockDesc = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_InputLabel = attr.m_lstGameObj[3].transform?.Find("LabelNum")?.GetComponent<UILabel>();
        m_UnlockKeyBoard = attr.m_lstGameObj[6];
        m_KeyBoardPre = attr.m_lstGameObj[7];
        attr.m_lstGameObj[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
        attr.m_lstGameObj[4].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnclickPlusButton));
        attr.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickMinusButton));

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnUnLockBtnClick));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseUnLockPanelBtnClick));
        ShowUnLockPanel();
    }

    private void ShowUnLockPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        UIAnimationUtil.AddPopUIAnimation(2, UnLockPanel, false);
        // The request is capped at what can still be unlocked: with BagMaxUnlock 40, 35 already
        // unlocked and 8 requested, 5 is selected.
        mSelectNum = Math.Min(m_AddCount, GameDefines.BagMaxUnlock - GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock);
        m_AddCount = mSelectNum;
        UIManager.SetLabel(AddCountLabel, m_AddCount.ToString());
        m_InputLabel.text = mSelectNum.ToString();
        UpdateUnLockItem();
    }

    private void UpdateUnLockItem()
    {
        int gold = 0;
        int nBagSizeUnlock = GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock;
        // Sums cost rows BagSizeYBUnlock + 1 through BagSizeYBUnlock + mSelectNum: with 4 unlocked
        // and 3 selected, rows 5, 6 and 7 are added; a missing row costs nothing.
        for (int i = nBagSizeUnlock + 1; i < nBagSizeUnlock + (mSelectNum + 1); i++)
        {
            FB_PackageUnlock temp = FB_PackageUnlockProvider.Instance.GetDataById(i);
            if (temp == null)
            {
                continue;
            }
            gold += temp.ItemNum;
        }
        // The cell's CItem is reused and cleaned, set to the cost item from the table's first row
        // with the player's current count, and the summed cost is shown as the needed count.
        CItem item = AddItemCtrl.Item;
        if (item == null)
        {
            item = new CItem();
        }
        item.CleanUp();
        item.ItemId = FB_PackageUnlockProvider.Instance.ListData.First().ItemID;
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemId);
        item.ItemCount = nCount;
        AddItemCtrl.SetNeedCount(gold);
        AddItemCtrl.ChangeItem(item, m_unLockItemCtrlBitNum);
        AddItemCtrl.SetBtnOnClickNoneBtn();
        FB_CommonItem itemCommon = FB_CommonItemProvider.Instance.GetDataById(item.ItemId);
        if (itemCommon != null)
        {
            UIManager.SetLabel(UnLockDesc, StrDictionary.GetClientDictionaryString(11655, itemCommon.Name));
        }
    }

    public void OnCloseUnLockPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        if (UnLockPanel != null)
        {
            UnLockPanel.SetActive(false);
        }
        CloseLockItemSelect();
    }

    public void OnUnLockBtnClick()
    {
        int gold = 0;
        m_AddCount = mSelectNum;
        int nBagSizeUnlock = GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock;
        // Same cost sum as UpdateUnLockItem.
        for (int i = nBagSizeUnlock + 1; i < nBagSizeUnlock + (m_AddCount + 1); i++)
        {
            FB_PackageUnlock temp = FB_PackageUnlockProvider.Instance.GetDataById(i);
            if (temp == null)
            {
                continue;
            }
            gold += temp.ItemNum;
        }
        FB_PackageUnlock item = FB_PackageUnlockProvider.Instance.ListData.First();
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemID);
        // A shortfall of the cost item is priced at RequireValue each: needing 10 with 4 owned
        // costs 6 times RequireValue. The confirmation box runs AddBackPack on OK, and cancel or
        // close clear the lock highlights.
        if (nCount < gold)
        {
            int nYinBi = (gold - nCount) * item.RequireValue;
            GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11623, m_AddCount, nYinBi), null,
                AddBackPack, CloseLockItemSelect,
                NGUIText.Alignment.Center, -1, -1, null, null, CloseLockItemSelect);
        }
        else
        {
            AddBackPack();
        }
        // The unlock popup closes whether the request was sent or a confirmation is still open.
        OnCloseUnLockPanelBtnClick();
    }

    private void AddBackPack()
    {
        CloseLockItemSelect();
        int gold = 0;
        m_AddCount = mSelectNum;
        // The cost is worked out again because this also runs from the confirmation box.
        int nBagSizeUnlock = GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock;
        for (int i = nBagSizeUnlock + 1; i < nBagSizeUnlock + (m_AddCount + 1); i++)
        {
            FB_PackageUnlock temp = FB_PackageUnlockProvider.Instance.GetDataById(i);
            if (temp == null)
            {
                continue;
            }
            gold += temp.ItemNum;
        }
        FB_PackageUnlock item = FB_PackageUnlockProvider.Instance.ListData.First();
        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(item.ItemID);
        if (nCount < gold)
        {
            int nYinBi = (gold - nCount) * item.RequireValue;
            // Not enough money of RequireType for the shortfall opens the recharge UI and nothing
            // is requested.
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(item.RequireType) < nYinBi)
            {
                UIManager.ShowUI((int)UIInfo.CHONGZHI);
                return;
            }
        }
        m_ObjMP.AddBackPackCapacity(m_AddCount);
    }

    /// <summary>
    /// 关闭某个物品栏解锁按钮的选中状态
    /// </summary>
    public void CloseLockItemSelect()
    {
        SetLockItemSelect(false, _LockChildList.Count);
    }

    private void SetLockItemSelect(bool select, int count)
    {
        // A count above the list size changes nothing; hidden lock buttons are skipped.
        if (count > _LockChildList.Count)
            return;

        for (int i = 0; i < count; ++i)
        {
            if (!_LockChildList[i].gameObject.activeSelf)
                continue;

            _LockChildList[i].Find("SelectIcon").gameObject.SetActive(select);
        }
    }

    private void SetAllLockItem(bool active)
    {
        for (int i = 0; i < _LockChildList.Count; i++)
        {
            _LockChildList[i].gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 判断物品是否在身上
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    private bool GetWhetherItemInEquipPack(CItem vItem)
    {
        if (vItem == null)
        {
            return false;
        }

        List<CItem> equipPack = EquipPack.GetList();
        int count = equipPack.Count;
        for (int i = 0; i < count; i++)
        {
            if (equipPack[i].ItemGuid == vItem.ItemGuid)
            {
                return true;
            }
        }

        return false;
    }

    private bool CanAddDecomposeItem(CItem item, out UIItemCtrl vItemCtrl)
    {
        bool addFlag = false;
        vItemCtrl = null;

        UIItemCtrl ctrl = null;
        if (DecomposeList == null)
            return addFlag;

        // Gives the first decompose slot without an item; false when the slots are not loaded or
        // all hold items.
        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (ctrl != null && ctrl.Item == null)
            {
                vItemCtrl = ctrl;
                addFlag = true;
                break;
            }
        }

        return addFlag;
    }

    private bool ContainDecomposeItem(CItem nItem = null)
    {
        UIItemCtrl ctrl = null;
        if (DecomposeList == null)
            return false;

        // With no argument, true if any slot holds an item; with an item, true only if a slot
        // holds the same guid.
        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (ctrl != null && ctrl.Item != null)
            {
                if (nItem == null)
                {
                    return true;
                }

                if (ctrl.Item.ItemGuid == nItem.ItemGuid)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void SortDecomposeItem()
    {
        bool finshedSort = false;
        UIItemCtrl preCtrl = null;
        UIItemCtrl nextCtrl = null;

        if (DecomposeList == null)
            return;

        // Compacts filled slots toward the front and keeps their order: [A, _, B, _, C] becomes
        // [A, B, C, _, _]. Each empty slot pulls the next filled slot after it, and the first
        // empty slot with nothing filled after it ends the pass.
        for (int i = 0; i < DecomposeList.childCount; i++)
        {
            finshedSort = true;
            preCtrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
            if (preCtrl != null && preCtrl.Item == null)
            {

                for (int j = i + 1; j < DecomposeList.childCount; j++)
                {
                    nextCtrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(j).gameObject);
                    if (nextCtrl != null && nextCtrl.Item != null)
                    {
                        finshedSort = false;
                        preCtrl.ChangeItem(nextCtrl.Item, m_bagItemCtrlBitNum);
                        nextCtrl.ChangeItem(null, m_bagItemCtrlBitNum);
                        break;
                    }
                }
                if (finshedSort)
                {
                    break;
                }
            }
        }
    }

    private void ClearAllDecompose()
    {
        if (DecomposeList != null)
        {
            UIItemCtrl ctrl = null;
            for (int i = 0; i < DecomposeList.childCount; i++)
            {
                ctrl = this.CheckAndAddComp<UIItemCtrl>(DecomposeList.GetChild(i).gameObject);
                if (ctrl != null)
                {
                    ctrl.ChangeItem(null, m_bagItemCtrlBitNum);
                }
            }
            
            // Bag cells also lose their decompose double-click.
            SetItemListDoubleClick(false);
        }

    }

    public void OnAutoSettingBtnClick()
    {
        // A stored mask outside 2 to 5 is reset to 2.
        if (PlayerPreferenceData.DecomposeMask > 5 || PlayerPreferenceData.DecomposeMask <= 1)
        {
            PlayerPreferenceData.DecomposeMask = 2;
        }

        UIToggle toggle = null;
        for (int i = 0; i < ToggleList.childCount; i++)
        {
            toggle = ToggleList.GetChild(i).GetComponent<UIToggle>();
            if (toggle != null)
            {
                //显示可分解紫色和橙色
                int nQuality = i + 2;
               

                // Toggle i stands for quality i + 2; the toggle equal to the mask is switched on,
                // and each toggle is named after its quality.
                toggle.Set(nQuality == PlayerPreferenceData.DecomposeMask, true);
                toggle.name = nQuality.ToString();

                Transform desc = toggle.transform.Find("Name");
                if (desc != null)
                {
                    UIManager.SetLabel(desc.GetComponent<UILabel>(), GetDecomposeSettingLabel(nQuality, true));
                }
            }
        }
        DecomposeSettingPanel.SetActive(true);
    }

    public void OnDecomposeSettingOkBtnCLick()
    {
        // The first toggle that is on is saved as quality i + 2.
        for (int i = 0; i < ToggleList.childCount; i++)
        {
            UIToggle toggle = ToggleList.GetChild(i).GetComponent<UIToggle>();
            if (toggle != null && toggle.value)
            {
                PlayerPreferenceData.DecomposeMask = i + 2;
                break;
            }
        }
        DecomposeSettingPanel.SetActive(false);
        UIManager.SetLabel(DecomposeSettingLabel, GetDecomposeSettingLabel(PlayerPreferenceData.DecomposeMask, false));
    }

    public void OnDecomposeSettingCancleBtnClick()
    {
        DecomposeSettingPanel.SetActive(false);
    }

    private string GetDecomposeSettingLabel(int nQuality, bool bShow)
    {
        // Purple uses string 653 and every other quality 654; bShow picks one of two fixed
        // colours, the first for the setting rows and the second for the bottom label, while the
        // quality name takes its quality colour.
        int strId = nQuality == (int)ITEM_QUALITY.IQ_PURPLE ? 653 : 654;
        return ChatTool.SetTextColor(bShow ? "[EADC96FF]" : "[1C2832FF]", 
            StrDictionary.GetClientDictionaryString(strId, ChatTool.SetTextColor(ColorManager.ItemQualityColor[nQuality], Utils.GetQualityName(nQuality))));
    }
    #endregion BagSorting
    /// <summary>
    /// 背包出售按钮响应
    /// </summary>
    public void SellBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        List<CItem> vSellList = GetSellList();
        if (vSellList.Count == 0)
        {
            MessageTipManager.ShowTips(11658);
            return;
        }

        // The sell list is captured by the callback and sent once the sell tip UI is shown.
        UIManager.ShowUI((int)UIInfo.SHOP_TIP_SELLITEM, (bSync, vParam) =>
        {
            CEventManager.Instance.FireEvent<List<CItem>>(EEventType.Event_InitTipSellItem, vSellList);
        });
    }

    /// <summary>
    /// 获得可以出售物品列表
    /// </summary>
    /// <returns></returns>
    private List<CItem> GetSellList()
    {
        List<CItem> result = new List<CItem>();
        List<CItem> bpItemList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        if (bpItemList.Count > 0)
        {
            for (int i = 0; i < bpItemList.Count; i++)
            {
                CItem nItem = bpItemList[i];
                // Only consumables with a positive sell price that are not rare are offered.
                if (nItem.GetCommonItemTab.SellPrice > 0 && nItem.GetCommonItemTab.ClassID == (int)ITEM_CLASS.IC_CONSUMABLE
                        && !nItem.IsRareItem())
                {
                    result.Add(nItem);
                }
            }
        }

        return result;
    }

    public void OnClickHuiJi(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        UIManager.ShowUI((int)UIInfo.HUIJIPANEL);
    }

    public void OnClickStrengthen(GameObject go)
    {
         GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
         UIManager.Instance().CurUIItem = mBottomLeftButton.GetChild(0).gameObject;
         UIManager.ShowUI((int)UIInfo.BAG_STRENGTH);
    }
    public void OnClickStarAttribute(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        UIManager.Instance().CurUIItem = mBottomLeftButton.GetChild(1).gameObject;
        UIManager.ShowUI((int)UIInfo.STAR_ATTRIBUTE);
    }

    public static void ShowItem(bool bSucc, object[] param)
    {
        // A parameter that is not a CItem becomes null, which OnShowItem ignores.
        CEventManager.Instance.FireEvent<CItem>(EEventType.Event_ShowItemInBag, param[0] as CItem);
    }
    #endregion Override

    #region BagAttPanel

    private void OnAttrTabClick()
    {
        // Set to -1 here and -2 in OnBagTabClick.
        LastLoadTabIndex = -1;
        if (mAttGroup == null)
        {

            // A pooled group, handed back by OnPreDestroy, is reused; otherwise UI_ATR is loaded.
            GameObject tmp = Singleton<GameObjPool>.Instance.Get("AttGroup");
            if (null != tmp)
            {
                OnLoadAttrGroupOverBackCall(tmp, null);
            }
            else
            {
                UIManager.LoadUISubPanel((int)UIInfo.UI_ATR, OnLoadAttrGroupOverBackCall);
            }
        }
        else
        {
            ShowAttrGroupTab();
        }
    }

    private void OnLoadAttrGroupOverBackCall(GameObject resItem, object param1)
    {

        // A duplicate arrival, or no right anchor, recycles the asset.
        if (m_AlreadyLoadElement.Contains(UIInfo.UI_ATR) || m_RightAnchor == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.UI_ATR);
        mAttGroup = resItem;
        var trans = mAttGroup.transform;
        trans.parent = m_RightAnchor.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        var attr = mAttGroup.GetComponent<AttributeList>();

        StandardTab = attr.m_lstGameObj[0].transform;
        UIChecker.AddBtnAndClick(StandardTab.Find("InactiveBtn").gameObject, OnAttirbuteStandardTabClick);

        AdvanceTab = attr.m_lstGameObj[1].transform;
        UIChecker.AddBtnAndClick(AdvanceTab.Find("InactiveBtn").gameObject, OnAttributeAdvanceTabClick);

        SpecialTab = attr.m_lstGameObj[2].transform;
        UIChecker.AddBtnAndClick(SpecialTab.Find("InactiveBtn").gameObject, OnAttributeSpecialTabClick);

        m_playerNamel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        mStandardPanel = attr.m_lstGameObj[4].gameObject;
        // The standard attribute panel receives m_atrBagPanel in slot 19 before its logic is
        // attached.
        mStandardPanel.GetComponent<AttributeList>().m_lstGameObj[19] = m_atrBagPanel;
        this.CheckAndAddComp<StandardAttributeLogic>(mStandardPanel);
        mAdvancePanel = attr.m_lstGameObj[5].gameObject;
        this.CheckAndAddComp<AdvanceAttributeLogic>(mAdvancePanel);
        mSpecialPanel = attr.m_lstGameObj[6].gameObject;
        this.CheckAndAddComp<SpecialAttributeLogic>(mSpecialPanel);

        // The experience blessing button shows only from level 360.
        attr.m_lstGameObj[7].SetActive(GameManager.gameManager.PlayerDataPool.AttrData.Level >= 360);
        attr.m_lstGameObj[7].GetComponent<UIButton>().onClick.Add(new EventDelegate(ShowExpBlessingBtnOnClick));
        m_ExpBlessingBtnRedPoint = attr.m_lstGameObj[8];

        ShowAttrGroupTab();
    }

    /// <summary>
    /// 显示经验祝福
    /// </summary>
    public void ShowExpBlessingBtnOnClick()
    {
        UIManager.ShowUI((int)UIInfo.EXP_BLESSING);
    }

    private void ShowAttrGroupTab()
    {
        m_atrBagPanel.SetActive(true);
        mAttGroup.SetActive(true);

        if (mBagGroup != null)
        {
            mBagGroup.SetActive(false);
        }

        DealBottomLeftButtons();
        mTitleNameLabel.text = StrDictionary.GetClientDictionaryString(2003171);
        // Closes any open warehouse view as an internal call, without sound.
        OnClickCloseWareHose(null);
        SetMainPlayerShow(false);
        if (m_mainPlayerShow != null)
        {
            m_mainPlayerShow.SetQuickChangePanel(EQuickChangeType.EQCTBag);
        }
        UpdateProperties();
        SetExpBlessingBtnRedPoint();

        // Hides every page logic added through AddCompentList so only the attribute group shows.
        for (int i = 0; i < m_ComponentBaseList.Count; i++)
        {
            m_ComponentBaseList[i].SetRootObjActive(false);
        }

        // Caches 0 so the next opening starts on the attribute tab.
        UIManager.AddCacheUIInfo(0);
        m_title.SetMoney(MONEYTYPE.MONEY_BOUND_SILVERCOIN, MONEYTYPE.MONEY_BOUND_ZUANSHI, MONEYTYPE.MONEY_BOUND_SYSPOINT);
    }

    private void SetExpBlessingBtnRedPoint()
    {
        bool isShow = GameManager.gameManager.PlayerDataPool.IsShowExpBlessingRedPoint();
        if (m_ExpBlessingBtnRedPoint != null)
        {
            m_ExpBlessingBtnRedPoint.SetActive(isShow);
        }

        // The same flag drives the button's red point and the attribute tab's red point.
        ShowAttrRedPoint(isShow);
        
    }
    #endregion BagAttPanel

    #region BagPanel
    private void OnBagTabClick()
    {
        // Set to -2 here and -1 in OnAttrTabClick.
        LastLoadTabIndex = -2;

        if (mBagGroup == null)
        {
            
            GameObject tmp = Singleton<GameObjPool>.Instance.Get("BagGroup");
            if (null != tmp)
            {
                OnLoadBagOverBackCall(tmp, null);
            }
            else
            {
                UIManager.LoadUISubPanel((int)UIInfo.BAG_PANEL, OnLoadBagOverBackCall);
            }
        }
        else
        {

            ShowBagTab();
        }
    }

    private void OnLoadBagOverBackCall(GameObject resItem, object param1)
    {
        // Set before the duplicate check, so even a recycled arrival raises the flag.
        m_bFirstOpen = true;

        if (m_AlreadyLoadElement.Contains(UIInfo.BAG_PANEL) || m_atrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.BAG_PANEL);

        mBagGroup = resItem;

        var trans = mBagGroup.transform;
        trans.parent = m_RightAnchor.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;

        var attr = mBagGroup.GetComponent<AttributeList>();
        _BackpackCapacity = attr.m_lstGameObj[0].GetComponent<UILabel>();

        AllItemTab = attr.m_lstGameObj[1].transform;
        UIChecker.AddBtnAndClick(AllItemTab.Find("InactiveBtn").gameObject, SwitchAllItemTab);
        // ResolveTab and WarehouseTab are not put into m_TabDic; their highlight is handled
        // directly.
        m_TabDic.Add(TabType.AllItemTab, AllItemTab);

        EquipmentTab = attr.m_lstGameObj[2].transform;
        UIChecker.AddBtnAndClick(EquipmentTab.Find("InactiveBtn").gameObject, SwitchEquipmentTab);
        m_TabDic.Add(TabType.EquipmentTab, EquipmentTab);

        ResolveTab = attr.m_lstGameObj[4].transform;
        UIChecker.AddBtnAndClick(ResolveTab.Find("InactiveBtn").gameObject, SwitchResolveTab);

        WarehouseTab = attr.m_lstGameObj[5].transform;
        UIChecker.AddBtnAndClick(WarehouseTab.Find("InactiveBtn").gameObject, OpenWarehouseTab);
        UIChecker.AddBtnAndClick(WarehouseTab.Find("ActivityBtn").gameObject, OnClickCloseWareHose);

        ConsumTab = attr.m_lstGameObj[6].transform;
        UIChecker.AddBtnAndClick(ConsumTab.Find("InactiveBtn").gameObject, SwitchConsumTab);
        m_TabDic.Add(TabType.ConsumTab, ConsumTab);

        UIChecker.AddBtnAndClick(attr.m_lstGameObj[7], SellBtnOnClick);
        UIChecker.AddBtnAndClick(attr.m_lstGameObj[9], OnClickClearUpItems);

        m_Table = attr.m_lstGameObj[10];

        m_SellBtn = mBagGroup.transform.Find("RightItemsPanel/SellBTn").gameObject;

        WrapSVContentObj = mBagGroup.transform.Find("RightItemsPanel/ItemsBg/Scroll View/Table").gameObject;
        WrapSVContent = this.CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        // The wrap view gets the cell size, the current capacity, 35 cells, and OnGotoBack as the
        // fill callback for both arguments.
        WrapSVContent.Init(ItemSize, BackPack.ContainerSize, InitCount, OnGotoBack, OnGotoBack);

        BagWrapSVContent = WrapSVContent;

        //右侧背包
        m_BagRightTabBtns = mBagGroup.transform.Find("RightTabBtns").gameObject;

        // Row count and cells are set up before the first fill; the scroll position is reset one
        // frame later by ResetBagPosition.
        CalShowItemCount();
        CreateItemObj(InitCount);

        //重置坐标
        StartCoroutineManager.inst.StartCoroutine(ResetBagPosition());

        // Every lock button under m_LockParent joins _LockChildList and opens the unlock flow when
        // clicked.
        m_LockParent = attr.m_lstGameObj[8].transform;
        for (int i = 0; i < m_LockParent.childCount; ++i)
        {
            var item = m_LockParent.GetChild(i);
            _LockChildList.Add(item);
            UIChecker.AddBtnAndClick(item.gameObject, OnClickLockedItemToAddCapacity);
        }

        m_HuiJiRedPoint = attr.m_lstGameObj[18];
        HuiJiRedPoint();

        InitSevenStar(attr);

        bool IsOpen = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Function_Open_Display.Function_Open_HUIJI);
        // The HuiJi button shows only when its function is open.
        attr.m_lstUIButton[1].gameObject.SetActive(IsOpen);
        UIChecker.AddBtnAndClick(attr.m_lstUIButton[1].gameObject, OnClickHuiJi);

        ShowBagTab();
    }

    private void ShowBagTab()
    {
        //点击打开印卷之后点击打开物品界面，打开物品界面
        if (m_IsOpenCollectPanel)
        {
            m_IsOpenedCollectPanel = true;
            m_TabType = TabType.EquipmentTab;
        }
        else
        {
            m_TabType = m_LastBagTabType;
        }

        // The capacity label is filled only on the first show after opening.
        if (isFirstOpen)
        {
            isFirstOpen = false;
            ToShowAllItemDisplay();
        }

        OnTabsClicked();

        for (int i = 0; i < _LockChildList.Count; i++)
        {
            _LockChildList[i].parent = m_LockParent;
        }

        if (mAttGroup != null)
        {
            mAttGroup.SetActive(false);
        }

        mBagGroup.SetActive(true);

        // Closes any open warehouse view as an internal call.
        OnClickCloseWareHose(null);

        //显示主角
        SetMainPlayerShow(false, true, m_IsOpenCollectPanel);

        DealBottomLeftButtons();

        m_atrBagPanel.SetActive(true);

        for (int i = 0; i < m_ComponentBaseList.Count; i++)
        {
            m_ComponentBaseList[i].SetRootObjActive(false);
        }

        // Sets the title, extra buttons and model mode for bag or collection, then scrolls to the
        // top.
        UpdateBagScrollViewSize(m_IsOpenCollectPanel);
        WrapSVContent.ResetPosition(0);
        m_title.SetMoney(MONEYTYPE.MONEY_BOUND_SILVERCOIN, MONEYTYPE.MONEY_BOUND_ZUANSHI, MONEYTYPE.MONEY_BOUND_SYSPOINT);
    }

    private void UpdateBagScrollViewSize(bool isCollect)
    {
        if (m_BagRightTabBtns != null)
        {
            // The collection view hides the filter tabs, warehouse button, sell button and
            // seven-star button; the cached tab is 1 for the bag and 6 for collection.
            UIChecker.SetActive(m_BagRightTabBtns, !isCollect);
        }

        if (WarehouseTab != null)
        {
            UIChecker.SetActive(WarehouseTab.gameObject, !isCollect);
        }

        if (m_SellBtn != null)
        {
            UIChecker.SetActive(m_SellBtn.gameObject, !isCollect);
        }

        SetSevenStarBtnState(!isCollect);

        if (!isCollect)
        {
            UIChecker.SetActive(m_BagSetUpGo, m_IsOpenBagSetUp);
            mTitleNameLabel.text = StrDictionary.GetClientDictionaryString(2003172);
            UIManager.AddCacheUIInfo(1);
        }
        else
        {
            mTitleNameLabel.text = StrDictionary.GetClientDictionaryString(7221);
            UIManager.AddCacheUIInfo(6);
        }

        if (m_mainPlayerShow != null)
        {
            if (isCollect)
            {
                m_mainPlayerShow.SetQuickChangePanel(EQuickChangeType.EQCTCollect);
            }
            else
            {
                m_mainPlayerShow.SetQuickChangePanel(EQuickChangeType.EQCTBag);
            }
        }
    }

    /// <summary>
    /// 控制显示主角
    /// </summary>
    /// <param name="isTitlePanel"></param>
    /// <param name="isShowMainPlayer"></param>
    private void SetMainPlayerShow(bool isTitlePanel, bool isShowMainPlayer = true, bool isCollectPanel = false)
    {
        if (null != MainPlayerShow)
        {
            MainPlayerShow.SetActive(isShowMainPlayer);
        }

        // ShowFakeObj runs only on the first call that shows the model after LingBao.
        if (m_mainPlayerShow != null && isShowMainPlayer && m_isChangeTagFromLingBao)
        {
            m_mainPlayerShow.ShowFakeObj();
            m_isChangeTagFromLingBao = false;
        }

        if (mCombatShowRoot != null)
        {
            // The combat value is hidden on the title and collection views; the equipment and
            // title displays are never shown together.
            mCombatShowRoot.SetActive(!isTitlePanel && !isCollectPanel);
        }


        if (m_mainPlayerEquipsShow != null)
        {
            m_mainPlayerEquipsShow.SetActive(!isTitlePanel);
        }

        if (m_mainPlayerTitleShow != null)
        {
            m_mainPlayerTitleShow.SetActive(isTitlePanel);
        }
    }

    private void DealBottomLeftButtons()
    {
        var lastShowIndex = LastOpenTabIndex;
        // Before any tab has opened, the bag layout is used.
        if (lastShowIndex == -1)
            lastShowIndex = (int)DiamondTabType.bagTab;

        if (null == mBottomLeftButton)
            return;

        // Collection hides the whole bar.
        if (lastShowIndex == (int)DiamondTabType.CollectTab)
        {
            mBottomLeftButton.gameObject.SetActive(false);
            return;
        }

        mBottomLeftButton.gameObject.SetActive(true);

        // Needs at least four children. All are hidden, then the bag tab shows 0 and 1 and every
        // other tab shows 2 and 3, with the custom red point following
        // GameManager.PeiShiOpRedPoint; child 4 is not switched on here.
        if (mBottomLeftButton.GetComponentsInChildren<Transform>(true) == null || mBottomLeftButton.childCount < 4)
            return;

        for (int j = 0; j < mBottomLeftButton.childCount; j++)
        {
            mBottomLeftButton.GetChild(j).gameObject.SetActive(false);
        }

        //点击左侧装备标签显示两个按钮
        if (lastShowIndex == (int)DiamondTabType.bagTab)
        {
            mBottomLeftButton.GetChild(0).gameObject.SetActive(true);
            mBottomLeftButton.GetChild(1).gameObject.SetActive(true);
        }
        //点击右侧物品标签显示两个按钮
        else
        {
            mBottomLeftButton.GetChild(2).gameObject.SetActive(true);
            mBottomLeftButton.GetChild(3).gameObject.SetActive(true);
            m_CustomRedPoint.SetActive(GameManager.PeiShiOpRedPoint);
        }
    }

    /// <summary>
    /// 点击弹出称号界面
    /// </summary>
	public void OnClickChangeTitleBtnBackCall(GameObject resItem, object param1)
    {
        if (m_AlreadyLoadElement.Contains(UIInfo.CHANGETITLEPANEL) || this.gameObject == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(UIInfo.CHANGETITLEPANEL);
        m_changeTitlePanel = resItem;
        var trans = m_changeTitlePanel.transform;
        // Parented to this popup's root rather than to the bag panel.
        trans.parent = this.gameObject.transform;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        this.CheckAndAddComp<TitleWarePanel>(m_changeTitlePanel, false);
        ShowChangeTitlePanel();
    }

    private void ShowChangeTitlePanel()
    {
        // ProcessInit and then Init run on every show.
        UIAnimationUtil.AddPopUIAnimation(2, m_changeTitlePanel, false);
        this.CheckAndAddComp<TitleWarePanel>(m_changeTitlePanel).ProcessInit();
        this.CheckAndAddComp<TitleWarePanel>(m_changeTitlePanel).Init();
    }

    public void OnClickChangeTitleBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        if (m_changeTitlePanel == null)
        {
            UIManager.LoadUISubPanel((int)UIInfo.CHANGETITLEPANEL, OnClickChangeTitleBtnBackCall);
        }
        else
        {
            ShowChangeTitlePanel();
        }
    }

    public void OnClickCustomBtn(GameObject go)
    {
        // Opening the custom UI clears GameManager.PeiShiOpRedPoint and hides its icon on the
        // button, on the attribute tab and, through the event, on the bottom menu.
        UIManager.ShowUI((int)UIInfo.ArtificePopSystem);
        GameManager.PeiShiOpRedPoint = false;
        m_CustomRedPoint.SetActive(GameManager.PeiShiOpRedPoint);
        ShowAttrNewIcon(GameManager.PeiShiOpRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }
    #endregion BagPanel

    #region StandardTab

    public void OnAttirbuteStandardTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        SetPanel(AttPanelType.Standard);
    }

    public void OnAttributeAdvanceTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        SetPanel(AttPanelType.Advance);
    }

    /// <summary>
    /// 属性—>特殊标签
    /// </summary>
    /// <param name="go"></param>
    public void OnAttributeSpecialTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        SetPanel(AttPanelType.Special);
    }

    private void SetPanel(AttPanelType type)
    {
        // All three panels and tab highlights are switched off before the chosen one is switched
        // on.
        mStandardPanel.SetActive(false);
        mAdvancePanel.SetActive(false);
        mSpecialPanel.SetActive(false);

        SetTabActive(StandardTab, false);
        SetTabActive(AdvanceTab, false);
        SetTabActive(SpecialTab, false);

        switch (type)
        {
            case AttPanelType.Standard:

                mStandardPanel.SetActive(true);
                SetTabActive(StandardTab, true);

                break;

            case AttPanelType.Special:

                mSpecialPanel.SetActive(true);
                SetTabActive(SpecialTab, true);

                break;

            case AttPanelType.Advance:

                mAdvancePanel.SetActive(true);
                SetTabActive(AdvanceTab, true);

                break;
        }
    }

    public void UpdateProperties()
    {
        if (m_playerNamel != null)
        {
            // Shows the role name; the name-change event calls this again.
            m_playerNamel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        }
    }

    #endregion StandardTab

    #region Backback

    private void CreateItemObj(int nCount)
    {
        // Adds nCount pooled cells cloned from ItemObj; they start empty with default clicks, plus
        // the decompose double-click when the resolve tab is current.
        for (int i = 0; i < nCount; i++)
        {
            UIItemCtrl ctrl = Singleton<GameObjPool>.Instance.AddChild<UIItemCtrl>("SquareItemBig", WrapSVContent.transform, true, ItemObj);
            if (m_TabType == TabType.ResolveTab)
            {
                ctrl.SetDoubleClick(OnDecomposeBtnDoubleClick, null);
            }
            else
            {
                ctrl.ClearDoubleClick();
            }

            ctrl.ChangeItem(null, m_bagItemCtrlBitNum);
            ctrl.SetDefaultButtonClick();
        }

        // CalChild lets the wrap view take in the cells just added.
        WrapSVContent.CalChild(WrapSVContent.transform);
    }

    private void OnGotoBack(int nRealIndex, GameObject go)
    {
 
        // A real index inside capacity shows the cell with m_ShowList[nRealIndex], which may be
        // null for an empty slot.
        if (nRealIndex >= 0 && nRealIndex < BackPack.ContainerSize)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            UIItemCtrl ctrl = this.CheckAndAddComp<UIItemCtrl>(go);
            if (ctrl == null)
            {
                return;
            }

            var temp = m_ShowList[nRealIndex];
            ctrl.ChangeItem(temp, m_bagItemCtrlBitNum);

            if (m_IsOpenCollectPanel)
            {
                ctrl.UpdateCollectionCombat();
            }

            // When a slot within 35 of the capacity end is drawn, lock button nRealIndex + 35 -
            // capacity goes back to m_LockParent: with capacity 50, drawing slot 20 returns lock
            // button 5.
            if (nRealIndex + InitCount >= BackPack.ContainerSize)
            {
                int index = nRealIndex + InitCount - BackPack.ContainerSize;
                if (index >= 0 && index < _LockChildList.Count)
                {
                    _LockChildList[index].parent = m_LockParent;
                }
            }
        }
        else if(nRealIndex >= BackPack.ContainerSize)
        {
            // Indexes past capacity hide the cell and put lock button nRealIndex - capacity at its
            // position: with capacity 50, index 52 shows lock button 2, named 3.
            go.SetActive(false);
            int index = nRealIndex - BackPack.ContainerSize;
            if (index >= 0 && index < _LockChildList.Count)
            {
                _LockChildList[index].parent = WrapSVContent.transform;
                _LockChildList[index].localPosition = go.transform.localPosition;
               _LockChildList[index].SetAsLastSibling();

                _LockChildList[index].name = string.Format("{0}", index + 1);
            }
        }
    }

    private void CalShowItemCount()
    {
        int nBpSize = BackPack.ContainerSize;
        int n = nBpSize % 5;

        // Adds 10 minus capacity mod 5, so 42 becomes 50 and 40 also becomes 50, leaving 6 to 10
        // positions after the real slots for lock buttons; the result is then capped at
        // m_ShowList.Length.
        nBpSize = nBpSize + (10 - n);

        nBpSize = System.Math.Min(m_ShowList.Length, nBpSize);
        WrapSVContent.SetTotalSize(nBpSize);
    }

    private void CalShowArrayList(TabType type)
    {
        // Rebuilt from scratch: every slot is cleared, then items passing the filter are packed
        // from index 0 in backpack order.
        System.Array.Clear(m_ShowList, 0, m_ShowList.Length);

        if (m_bFirstOpen)
        {
            m_bFirstOpen = false;
        }
        
        var itemlist = BackPack.ItemList;
        int index = 0;

        for (int i = 0; i < itemlist.Count; i++)
        {
            if (type == TabType.EquipmentTab)
            {
                // In the collection view the equipment filter uses IsCollectionEquipMent.
                if (m_IsOpenCollectPanel)
                {
                    if (!itemlist[i].IsCollectionEquipMent())
                        continue;
                }
                else
                {
                    if (!itemlist[i].IsEquipMent())
                        continue;
                }

            }
            else if (type == TabType.ConsumTab)
            {
                if (!itemlist[i].IsConsumble())
                    continue;
            }
            else if (type == TabType.ResolveTab)
            {
                if (!itemlist[i].CanDecompose())
                    continue;
            }

            // If more items pass than the array holds, an error is logged and the rest are not
            // shown.
            if (index >= m_ShowList.Length)
            {
                LogModule.ErrorLog(string.Format("<color=green>### 背包异常 {0}/{1}</color>", itemlist.Count, m_ShowList.Length));
                return;
            }
            m_ShowList[index] = itemlist[i];
            index++;
        }
    }

    private void Reposition()
    {
        //加载挂载对象
        for (int i = 0; i < _LockChildList.Count; i++)
        {
            _LockChildList[i].parent = m_LockParent;
        }

        // The warehouse tab keeps its scroll position.
        if (m_TabType != TabType.WarehouseTab)
        {
            WrapSVContent.ResetPosition(0);
        }
    }
    #endregion Backback

    #region Bug
    private IEnumerator ResetBagPosition()
    {
        // Waits one frame before Reposition.
        yield return null;
        Reposition();
    }

    public void UpdateBagWithoutClean()
    {
        // Redraws every filled slot in place without rebuilding m_ShowList, then refreshes combat
        // marks, the stored selection and the count label.
        if (m_ShowList != null)
        {
            for (int i = 0; i < m_ShowList.Length; i++)
            {
                if (m_ShowList[i] != null && WrapSVContent != null)
                {
                    WrapSVContent.WrapRealIndex(i);
                }
            }
        }
        
        UpdateCombat();
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        UpdateBagSize();
    }
    #endregion Bug

    #region Achievement

    private void SelectJuHunFirstItem()
    {
        m_IsJuHunSelectFirstItem = true;
    }

    #endregion Achievement

    #region SevenStar
    private void InitSevenStar(AttributeList attr)
    {
        m_BtnSevenStar = attr.m_lstUIButton[0];
        // Sprites 0 to 5 are the six stars, game objects 11 to 16 their effects and 17 the seventh
        // effect; sprite 6 is the red point.
        m_SprSevenStars = new UISprite[6];
        m_SevenStarBtnEffects = new GameObject[7];
        for (int i = 0; i < 6; i++)
        {
            m_SprSevenStars[i] = attr.m_lstSprite[i];
            m_SevenStarBtnEffects[i] = attr.m_lstGameObj[11 + i];
        }
        m_SevenStarBtnEffects[6] = attr.m_lstGameObj[17];
        m_SprSSRedPoint = attr.m_lstSprite[6];

        UIChecker.AddBtnAndClick(m_BtnSevenStar.gameObject, OnBtnSevenStar);
        RefreshSevenStarEnterBtn();
        bool hasSevenUp = GameManager.gameManager.SevenStarData.IsRedCanActiveOrLvUp() != -1;
        m_SprSSRedPoint.enabled = hasSevenUp;
    }

    private void OnBtnSevenStar(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Function_Open_Display.Function_Open_SEVEN))
        {
            UIManager.ShowUI((int)UIInfo.SEVEN_STAR_MAIN_PANEL);
        }
    }

    private void RefreshSevenStarEnterBtn()
    {
        if (m_SprSevenStars == null || m_SevenStarBtnEffects == null)
        {
            return;
        }

        bool hasStar = false;
        // Star i is owned when data for id i + 1 exists; its effect follows ownership, and the
        // sprite's red channel is 1 when owned and 0 otherwise.
        for (int i = 0; i < m_SprSevenStars.Length; i++)
        {
            hasStar = GameManager.gameManager.SevenStarData.GetSevenDatabyId(i + 1) != null;
            if (m_SevenStarBtnEffects[i].activeSelf != hasStar)
            {
                m_SevenStarBtnEffects[i].SetActive(hasStar);
            }
            m_SprSevenStars[i].color = new Color((hasStar ? 1 : 0), 1.0f, 1.0f, 1.0f);
        }

        //第七条处理
        hasStar = GameManager.gameManager.SevenStarData.GetSevenDatabyId(7) != null;
        // The seventh entry has only an effect, driven by id 7.
        if (m_SevenStarBtnEffects[6].activeSelf != hasStar)
        {
            m_SevenStarBtnEffects[6].SetActive(hasStar);
        }
    }

    private void SetSevenStarBtnState(bool isShow)
    {
        // SetActive is called only when the state actually changes.
        if (m_BtnSevenStar != null && m_BtnSevenStar.gameObject != null && m_BtnSevenStar.gameObject.activeSelf != isShow)
        {
            m_BtnSevenStar.gameObject.SetActive(isShow);
        }
    }

    #endregion SevenStar

    #region BagSetUp
    /// <summary>
    /// 是否可以使用整理快捷键
    /// </summary>
    /// <returns></returns>
    private bool CanShowSetUpBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        // Reads the NEW_WARDROBE function-open bit; GetTabBtns stores the result in
        // m_IsOpenBagSetUp.
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)Function_Open_Display.Function_Open_NEW_WARDROBE);
    }

    /// <summary>
    /// 整理快捷键
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBagSetUpBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        UIManager.ShowUI((int)UIInfo.BAG_SETUP_POP);
    }
    #endregion BagSetUp

    #region Collection
    private void SetCollectTabBtnRedPoint()
    {
        bool isShow = GameManager.gameManager.PlayerDataPool.SuitEquipData.CheckCollectRedPoint();
        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState((int)DiamondTabType.CollectTab, isShow);
        }
    }
    #endregion
    #region 滑动的部分
    /// <summary>
    /// True until the next digit arrives, so the first key after opening the keyboard replaces the
    /// number instead of appending to it.
    /// </summary>
    private bool bFlag = true;
    private void InputClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE, 1.0f);
        bFlag = true;
        // The keyboard is created once under m_UnlockKeyBoard and later only reactivated.
        if (mbuyKeyBoard == null)
        {
            mbuyKeyBoard = NGUITools.AddChild(m_UnlockKeyBoard, m_KeyBoardPre);
            this.CheckAndAddComp<ShopKeyBoardUI>(mbuyKeyBoard).keyBoardType = EKeyBoardType.Type_ChangeToMoney;
        }
        else
        {
            mbuyKeyBoard.SetActive(true);
        }
    }

    public void GetBuyKeyBoardNum(int clickedKeyNum, EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
        {
            return;
        }
        if (bFlag)
        {
            m_numInput = "";
            bFlag = false;
        }
        // Digits are appended as text: 7 then 3 gives 73. The result is at least 1, so a first 0
        // becomes 1, and at most the slots still unlockable; the clamped value is written back so
        // later digits append to it.
        int temp = int.Parse(m_numInput + clickedKeyNum);
        if (temp < 1)
        {
            temp = 1;
        }
        int value = GameDefines.BagMaxUnlock - GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock;
        if (temp >= value)
        {
            temp = value;
            mSelectNum = temp;
        }
        else
        {
            mSelectNum = temp;
        }

        m_numInput = mSelectNum.ToString();
        m_InputLabel.text = m_numInput;
        UpdateUnLockItem();
    }

    public void BuyKeyBoardSubmit(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
        {
            return;
        }
        // Submitting only hides the keyboard; the value was already applied digit by digit.
        mbuyKeyBoard.gameObject.SetActive(false);
    }

    public void BuyKeyBoardBack(EKeyBoardType keyBoardType)
    {
        if (keyBoardType != EKeyBoardType.Type_ChangeToMoney)
        {
            return;
        }
        if (mSelectNum == 0)
        {
            return;
        }

        // Backspace divides by ten: 73 becomes 7, and a single digit becomes 1 with m_numInput set
        // to null, which also leaves the label text null.
        int temp2 = mSelectNum / 10;
        if (temp2 == 0)
        {
            mSelectNum = 1;
            m_numInput = null;
        }
        else
        {
            mSelectNum = temp2;
        }

        if (m_numInput != null)
        {
            m_numInput = mSelectNum.ToString();
        }
        m_InputLabel.text = m_numInput;
        UpdateUnLockItem();
    }

    private GameObject m_UnlockKeyBoard;
    private GameObject m_KeyBoardPre;
    private UILabel m_InputLabel;
    /// <summary>
    /// Count chosen in the unlock popup; kept between 1 and the slots still unlockable by the input
    /// handlers.
    /// </summary>
    public int mSelectNum = 0;//选择的数量
    private string m_numInput;
    private GameObject mbuyKeyBoard;

    /// <summary>
    /// 减
    /// </summary>
    private void OnClickMinusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        // The count never goes below 1.
        if (mSelectNum <= 1)
        {
            return;
        }

        if (mSelectNum > 1)
        {
            mSelectNum--;
        }

        m_numInput = mSelectNum.ToString();
        m_InputLabel.text = m_numInput;
        UpdateUnLockItem();
    }

    /// <summary>
    /// 加
    /// </summary>
    private void OnclickPlusButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Sound_Class_INTERFACE_CLOSE, 1.0f);
        int value = GameDefines.BagMaxUnlock - GameManager.gameManager.PlayerDataPool.BagSizeYBUnlock;
        // At the cap the count stays at the remaining unlockable slots and tip 60000019 shows.
        if (mSelectNum < value)
        {
            mSelectNum++;
            m_numInput = mSelectNum.ToString();
        }
        else
        {
            mSelectNum = value;
            m_numInput = mSelectNum.ToString();
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60000019));
        }
        m_InputLabel.text = m_numInput;
        UpdateUnLockItem();
    }
    #endregion
}
