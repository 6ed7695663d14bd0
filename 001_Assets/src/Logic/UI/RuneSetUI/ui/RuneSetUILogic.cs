/*
 * Drives the rune setup screen. It binds widgets from an attribute list by fixed index, draws
 * eight ordinary equip slots and two special slots from the player's RuneData, and fills a
 * level-up and a Jie-up detail panel for the selected rune. Slot clicks are counted and resolved
 * 0.24 seconds later by a coroutine, either as a single click (select and show a tip) or a double
 * click (ask the server to demount). Server results arrive as events registered in OnEnable, and
 * each handler redraws the affected slot, the right panel and the red points. CurSelectIndex and
 * m_SpecialType together decide which rune the panels and the level-up and Jie-up requests
 * address.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
/// <summary>
/// 符文设置界面
/// </summary>
internal class RuneSetUILogic : ComponentBase
{
    /// <summary>
    /// Reads through to the shared player data pool on every access and caches nothing here, so
    /// each redraw sees the rune state as the server events last left it.
    /// </summary>
    private RuneData RuneData
    { get { return GameManager.gameManager.PlayerDataPool.RuneData; } }

    /// <summary>
    /// Roots of the eight ordinary slots, bound from attribute list entries 30 to 37. The array
    /// index equals the equip position. InitRuneEquipList renames each root to its index so that
    /// click handlers can parse the position back out of go.name.
    /// </summary>
    private Transform[] RuneEquipList = new Transform[8];

    /// <summary>
    /// Objects that ShowEffect switches on at the end of the first frame. The array is declared
    /// with length zero.
    /// </summary>
    private GameObject[] RuneEffect = new GameObject[0];

    /// <summary>
    /// The two attribute rows of the level-up panel. Row 0 shows the first stat, or the passive
    /// skill for skill runes. Row 1 shows the second stat and is hidden for skill runes.
    /// </summary>
    private Transform[] RuneLevelUp = new Transform[2];

    /// <summary>
    /// The same two rows as RuneLevelUp, used instead of them once no exp row exists for the rune's
    /// current level.
    /// </summary>
    private Transform[] RuneMaxLevel = new Transform[2];

    /// <summary>
    /// The two attribute rows of the Jie-up panel, laid out the same way as RuneLevelUp. Their Next
    /// column is computed with Jie plus one instead of level plus one.
    /// </summary>
    private Transform[] RuneJieUp = new Transform[2];

    /// <summary>
    /// The two rows shown instead of RuneJieUp when no Jie exp row exists for the rune's current
    /// Jie.
    /// </summary>
    private Transform[] RuneMaxJie = new Transform[2];



    #region uiBind

    /// <summary>
    /// Hint about unlocking equip position 7, the eighth slot. UpdateUnLockDesc fills it or hides
    /// it.
    /// </summary>
    private UILabel UnLockDesc;
    /// <summary>
    /// Right-side detail container. InitRightPanel hides it first and shows it again only when a
    /// rune is found for the current selection.
    /// </summary>
    private GameObject RuneLevelUpPanel;
    private UIItemCtrl RuneItemCtrl;
    private UILabel RuneName;
    private UIButton LevelUpBtn;
    /// <summary>
    /// Shows owned rune exp over needed exp, for example "35/120". The owned part gets a different
    /// colour when it falls short.
    /// </summary>
    private UILabel NeedExp;
    /// <summary>
    /// LevelUpPanel and MaxLevelPanel are toggled as a pair. InitLevelUpPanel shows the first, then
    /// swaps to the second when the rune has no exp row for its level.
    /// </summary>
    private GameObject LevelUpPanel;
    private GameObject MaxLevelPanel;

    private UIItemCtrl RuneItemCtrl2;
    private UILabel RuneName2;
    private UIButton JieUpBtn;
    /// <summary>
    /// Mirrors JieUpBtn.isEnabled. It is set at the end of InitJieUpPanel.
    /// </summary>
    private GameObject m_JieUpRedPoint;
    private GameObject JieUpPanel;
    private GameObject MaxJiePanel;

    /// <summary>
    /// Catalogue popup of runes grouped by unlock tower. Start hides it, and its contents are built
    /// on the first open only, guarded by initRuneAllPanel.
    /// </summary>
    private GameObject RuneAllPanel;
    /// <summary>
    /// Table whose children are the group panels. Each is named after its tower id, with 0 used for
    /// the special runes, so InitRuneAllPanel can find an existing group with Find.
    /// </summary>
    private UITable RuneAllList;
    private GameObject RuneAllItemPrefab;
    private UIScrollView RuneAllScrollView;
    /// <summary>
    /// Mirrors LevelUpBtn.isEnabled after each InitLevelUpPanel.
    /// </summary>
    private GameObject LevelUpRedPoint;
    private GameObject LevelUpEffectPrefab;
    private Transform LevelUpEffectRoot;
    private GameObject AllUnlockEffectPrefab;
    private Transform AllUnlockEffectRoot;


    #endregion

    #region hand new

    /// <summary>
    /// The single level-up effect instance created in Awake. OnLevelUp deactivates and reactivates
    /// it so that it plays again on every level-up.
    /// </summary>
    private GameObject LevelUpEffect;
    private GameObject AllUnlockEffect;

    /// <summary>
    /// Ordinary slot position (0 to 7) last chosen by a click. It is -1 until a slot is clicked.
    /// The detail panels read it only while m_SpecialType is 0, but equip and demount requests
    /// always send it as the position.
    /// </summary>
    private int CurSelectIndex = -1;//当前选中的符文类型

    /// <summary>
    /// Widget list from GetAttrList. Every binding in InitBind and InitClick uses a fixed position
    /// in m_lstGameObj or m_lstUIButton, so reordering that list on the prefab moves every widget.
    /// </summary>
    private AttributeList m_attrlist;

    /// <summary>
    /// Popup opened by ShowLevelUpPanel and closed by button 18.
    /// </summary>
    private GameObject m_LevelUpPanel;

    /// <summary>
    /// Root of the first special slot. Its name is compared with the clicked object's name to set
    /// m_SpecialType to 1.
    /// </summary>
    private Transform m_SpecialRune1;

    private Transform m_SpecialRune2;

    private GameObject m_JieUpPanel;

    private UIItemCtrl m_JieUpItemCtrl;

    /// <summary>
    /// Selects the rune the detail panels and requests act on. 0 means the ordinary slot at
    /// CurSelectIndex, 1 the first special rune and 2 the second. Level-up and Jie-up clicks return
    /// without sending for any other value.
    /// </summary>
    private int m_SpecialType;

    private GameObject m_EffectPoint1;
    private GameObject m_EffectObj1;
    private GameObject m_EffectPre1;

    private GameObject m_JieUpEffectPoint;
    private GameObject m_JieUpEffectPrefab;
    /// <summary>
    /// Jie-up effect instance created hidden in InitBind. OnLevelUp replays it by toggling, and
    /// ShowJieUpPanel hides it.
    /// </summary>
    private GameObject m_JieUpEffect;

    private GameObject m_SpecialEffectPoint1;
    private GameObject m_SpecialEffectPoint2;
    private GameObject m_SpecialEffectPrefab;

    /// <summary>
    /// Display bit numbers looked up in Awake. This one is passed to ChangeItem for the Jie-up
    /// material icon, m_AllPanelBitNum for catalogue icons, and m_JieUpOrLevelBitNum for the two
    /// detail panel icons.
    /// </summary>
    private int m_RuneJieUpBitNum;

    /// <summary>
    /// The object of the most recent slot click. RuneUnitClickFunc reads it when the click window
    /// closes, so the last click in a window decides the target.
    /// </summary>
    private GameObject m_ClickGameObj;

    /// <summary>
    /// The rune last drawn into the detail panels. It is replaced only when a rune is found.
    /// ShowLevelUpPanel and ShowJieUpPanel do nothing while it is null.
    /// </summary>
    private SMDRuneDataUnit m_CurRuneUnit;

    /// <summary>
    /// Clicks counted during the current 0.24 second window. A count of 2 or more resolves as a
    /// double click, and ResetRuneUnitBtnClickParam zeroes both counters afterwards.
    /// </summary>
    int m_ClickCount = 0;
    int m_SpecialClickCount = 0;

    /// <summary>
    /// Set by whichever kind of slot was clicked last. It picks which counter and which handlers
    /// RuneUnitClickFunc uses.
    /// </summary>
    bool m_IsSpecialRune = false;
    /// <summary>
    /// True while a RuneUnitClickFunc coroutine is waiting. It keeps further clicks in the window
    /// from starting a second coroutine, so they only raise the counters.
    /// </summary>
    bool m_bClicking = false;

    private int m_AllPanelBitNum;
    private int m_JieUpOrLevelBitNum;
    #endregion

    #region new guide 

    private GameObject m_Special1;
    private GameObject m_Special2;
    private GameObject m_SpecialEffect1;
    private GameObject m_SpecialEffect2;

    private TweenPosition m_TweenPosLevelUp1;
    private TweenPosition m_TweenPosLevelUp2;
    private TweenPosition m_TweenPosJieUp1;
    private TweenPosition m_TweenPosJieUp2;

    /// <summary>
    /// Bag size at which OnRuneDemount refuses. With 200 or more entries in RuneDataBag, a demount
    /// shows tip 2030150 instead of sending a request.
    /// </summary>
    const int MaxCount = 200;//符文背包数量随便写的

    /// <summary>
    /// Set in Awake when a guide is active. While it is true, ordinary slot double clicks resolve
    /// as single clicks. OnRuneUnitBtnOneClick clears it after the first accepted selection.
    /// </summary>
    private bool bGuideing;
    #endregion

    #region life

    public override void Awake()
    {
        // Looks up the display bit numbers before any drawing, because InitRightPanel in OnEnable
        // and the catalogue pass them to ChangeItem.
        m_RuneJieUpBitNum = Utils.GetBitNumOfItemShowTypeList(4001);
        m_AllPanelBitNum = Utils.GetBitNumOfItemShowTypeList(4006);
        m_JieUpOrLevelBitNum = Utils.GetBitNumOfItemShowTypeList(4005);

        // Binding must come first, because click wiring, slot drawing, the unlock hint and the
        // effect instance all read the fields it assigns.
        InitBind();

        InitClick();
        // Resets the selection so that the first InitRightPanel looks up index -1. The detail
        // container then stays hidden unless that lookup returns a rune.
        CurSelectIndex = -1;

        InitRuneEquipList();

        InitSpecialRune();

        UpdateUnLockDesc();

        // The effect is instantiated once under its root and kept inactive. OnLevelUp switches it
        // off and on to replay it.
        LevelUpEffect = GameObject.Instantiate(LevelUpEffectPrefab, LevelUpEffectRoot);
        LevelUpEffect.SetActive(false);

        bGuideing = GameManager.gameManager.GuideManager.ActiveGuide != null;

        // Calls OnEnable and Start directly, so event registration, the first right-panel draw and
        // the catalogue hiding all happen during Awake.
        OnEnable();

        Start();
    }

    void Start()
    {
        // Starts the delayed effect activation, then hides the catalogue popup so the screen opens
        // without it.
        AddAndProcessCoroutine(ShowEffect());
        RuneAllPanel.SetActive(false);
    }
    IEnumerator ShowEffect()
    {
        // Waits until the end of the current frame before activating the effect objects.
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < RuneEffect.Length; i++)
        {
            RuneEffect[i].SetActive(true);
        }
    }
    /// <summary>
    /// Redraws the right panel and red points, then registers the ten event handlers that keep the
    /// screen in step with server results. OnDisable unregisters the same ten, so any event added
    /// here needs a matching removal there.
    /// </summary>
    public override void OnEnable()
    {

        InitRightPanel();

        UpdateRedPoint();


        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RuneLevelUp, OnLevelUp);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RuneEquip, OnEquip);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RuneUpdateRedPoint, UpdateRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShader);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RuneShowLevelUpPanenl, ShowLevelUpPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RuneDemountRet, OnDemount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RuneDemount, OnRuneDemount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RuneShowJieUpPanel, ShowJieUpPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SpecialRuneChange, OnSpecialRuneEquip);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_RuneEquipOnDecompose, OnBagRuneUnitBtnClick);

        UIManager.AddCacheUIInfo(0);
    }


    public override void OnDisable()
    {
        // Clears equip effects spawned by OnEquip under the "RuneEquipEffect" group, so none
        // remain after the screen is disabled.
        EffectManager.Instance.RemoveByGroupName("RuneEquipEffect");
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RuneLevelUp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RuneEquip, OnEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RuneUpdateRedPoint, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShader);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RuneShowLevelUpPanenl, ShowLevelUpPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RuneDemount, OnRuneDemount);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RuneDemountRet, OnDemount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RuneShowJieUpPanel, ShowJieUpPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SpecialRuneChange, OnSpecialRuneEquip);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_RuneEquipOnDecompose, OnBagRuneUnitBtnClick);
    }

    /// <summary>
    /// Routes destruction through OnDisable, so the event handlers and equip effects are removed on
    /// destroy as well.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }


    /// <summary>
    /// Buttons 0 to 7 are the ordinary slots. Buttons 10 to 24 are the panel controls, each bound
    /// to a fixed list position.
    /// </summary>
    private void InitClick()
    {
        for (int i = 0; i < 8; i++)
        {
            // All eight slots share one handler. The slot is identified later from the clicked
            // object's name.
            UIEventListener.Get(m_attrlist.m_lstUIButton[i].gameObject).onClick = OnRuneUnitBtnClick;
        }
        UIEventListener.Get(m_attrlist.m_lstUIButton[10].gameObject).onClick = OnLevelUpBtnCLick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[13].gameObject).onClick = OnShowRuneAllPanelBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[14].gameObject).onClick = OnCloseRuneAllPanelBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[15].gameObject).onClick = OnGetPathBtnClick;
        // Buttons 18 and 20 add to the UIButton onClick delegate list rather than setting a
        // UIEventListener callback, which is why HideLevelUpPanel and HideJieUpPanel take no
        // parameter.
        m_attrlist.m_lstUIButton[18].onClick.Add(new EventDelegate(HideLevelUpPanel));
        UIEventListener.Get(m_attrlist.m_lstUIButton[19].gameObject).onClick = OnJieUpBtnClick;
        m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(HideJieUpPanel));
        // Both special slots share one handler and are told apart by name in
        // OnSpecialRuneUnitBtnOneClick.
        UIEventListener.Get(m_attrlist.m_lstUIButton[21].gameObject).onClick = OnSpecialRuneUnitBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[22].gameObject).onClick = OnSpecialRuneUnitBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[23].gameObject).onClick = MaskOnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[24].gameObject).onClick = AttrPanelBtnOnClick;

    }

    /// <summary>
    /// Assigns every widget field from fixed positions in m_lstGameObj. It also instantiates the
    /// effect copies the screen keeps: m_EffectPre1, the hidden m_JieUpEffect, and the decorative
    /// special effects.
    /// </summary>
    private void InitBind()
    {
        m_attrlist = GetAttrList();
        //一级按钮
        UnLockDesc = m_attrlist.m_lstGameObj[0].GetComponent<UILabel>();

        RuneLevelUpPanel = m_attrlist.m_lstGameObj[5];

        RuneItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[6], true, null);
        RuneName = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
        RuneLevelUp[0] = m_attrlist.m_lstGameObj[10].transform;
        RuneLevelUp[1] = m_attrlist.m_lstGameObj[11].transform;
        LevelUpBtn = m_attrlist.m_lstGameObj[12].GetComponent<UIButton>();
        NeedExp = m_attrlist.m_lstGameObj[13].GetComponent<UILabel>();
        LevelUpPanel = m_attrlist.m_lstGameObj[14];
        MaxLevelPanel = m_attrlist.m_lstGameObj[15];

        RuneAllPanel = m_attrlist.m_lstGameObj[21];
        RuneAllList = m_attrlist.m_lstGameObj[22].GetComponent<UITable>();
        RuneAllItemPrefab = m_attrlist.m_lstGameObj[23];
        RuneAllScrollView = m_attrlist.m_lstGameObj[24].GetComponent<UIScrollView>();
        LevelUpRedPoint = m_attrlist.m_lstGameObj[25];

        LevelUpEffectPrefab = m_attrlist.m_lstGameObj[26];
        LevelUpEffectRoot = m_attrlist.m_lstGameObj[27].transform;

        AllUnlockEffectRoot = m_attrlist.m_lstGameObj[29].transform;

        RuneEquipList[0] = m_attrlist.m_lstGameObj[30].transform;
        RuneEquipList[1] = m_attrlist.m_lstGameObj[31].transform;
        RuneEquipList[2] = m_attrlist.m_lstGameObj[32].transform;
        RuneEquipList[3] = m_attrlist.m_lstGameObj[33].transform;
        RuneEquipList[4] = m_attrlist.m_lstGameObj[34].transform;
        RuneEquipList[5] = m_attrlist.m_lstGameObj[35].transform;
        RuneEquipList[6] = m_attrlist.m_lstGameObj[36].transform;
        RuneEquipList[7] = m_attrlist.m_lstGameObj[37].transform;

        m_LevelUpPanel = m_attrlist.m_lstGameObj[38];
        m_SpecialRune1 = m_attrlist.m_lstGameObj[39].transform;
        m_SpecialRune2 = m_attrlist.m_lstGameObj[40].transform;
        //new
        m_JieUpPanel = m_attrlist.m_lstGameObj[41];

        RuneItemCtrl2 = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[42], true, null);
        RuneName2 = m_attrlist.m_lstGameObj[43].GetComponent<UILabel>();
        RuneJieUp[0] = m_attrlist.m_lstGameObj[44].transform;
        RuneJieUp[1] = m_attrlist.m_lstGameObj[45].transform;
        JieUpBtn = m_attrlist.m_lstGameObj[46].GetComponent<UIButton>();

        m_JieUpItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[47], true, null);
        JieUpPanel = m_attrlist.m_lstGameObj[48];
        MaxJiePanel = m_attrlist.m_lstGameObj[49];

        m_JieUpRedPoint = m_attrlist.m_lstGameObj[50];
        m_EffectPoint1 = m_attrlist.m_lstGameObj[51];
        m_EffectObj1 = m_attrlist.m_lstGameObj[52];
        // A copy of m_EffectObj1 is instantiated under m_EffectPoint1 and kept in m_EffectPre1.
        m_EffectPre1 = GameObject.Instantiate(m_EffectObj1, m_EffectPoint1.transform);
        m_JieUpEffectPoint = m_attrlist.m_lstGameObj[53];
        m_JieUpEffectPrefab = m_attrlist.m_lstGameObj[54];
        m_JieUpEffect = GameObject.Instantiate(m_JieUpEffectPrefab, m_JieUpEffectPoint.transform);
        m_JieUpEffect.SetActive(false);

        m_SpecialEffectPoint1 = m_attrlist.m_lstGameObj[55];
        m_SpecialEffectPoint2 = m_attrlist.m_lstGameObj[56];
        m_SpecialEffectPrefab = m_attrlist.m_lstGameObj[57];

        RuneMaxJie[0] = m_attrlist.m_lstGameObj[58].transform;
        RuneMaxJie[1] = m_attrlist.m_lstGameObj[59].transform;
        RuneMaxLevel[0] = m_attrlist.m_lstGameObj[60].transform;
        RuneMaxLevel[1] = m_attrlist.m_lstGameObj[61].transform;

        m_Special1 = m_attrlist.m_lstGameObj[64];
        m_Special2 = m_attrlist.m_lstGameObj[65];
        m_SpecialEffect1 = m_attrlist.m_lstGameObj[62];
        m_SpecialEffect2 = m_attrlist.m_lstGameObj[63];
        // Two copies of m_SpecialEffect1 go under the two special effect points, and one copy of
        // m_SpecialEffectPrefab goes under each of m_Special1 and m_Special2. None of these copies
        // is stored in a field.
        GameObject.Instantiate(m_SpecialEffect1, m_SpecialEffectPoint1.transform);
        GameObject.Instantiate(m_SpecialEffect1, m_SpecialEffectPoint2.transform);
        GameObject.Instantiate(m_SpecialEffectPrefab, m_Special1.transform);
        GameObject.Instantiate(m_SpecialEffectPrefab, m_Special2.transform);
        // The four tweens that InitLevelUpPanel and InitJieUpPanel restart each time they redraw.
        m_TweenPosLevelUp1 = m_attrlist.m_lstGameObj[66].GetComponent<TweenPosition>();
        m_TweenPosLevelUp2 = m_attrlist.m_lstGameObj[67].GetComponent<TweenPosition>();
        m_TweenPosJieUp1 = m_attrlist.m_lstGameObj[68].GetComponent<TweenPosition>();
        m_TweenPosJieUp2 = m_attrlist.m_lstGameObj[69].GetComponent<TweenPosition>();
    }

    #region RuneUnitClick

    /// <summary>
    /// Records the slot and counts the click. Only the first click of a window starts
    /// RuneUnitClickFunc, and further clicks before it resolves just raise m_ClickCount.
    /// </summary>
    private void OnRuneUnitBtnClick(GameObject go)
    {
        m_ClickGameObj = go;
        m_ClickCount++;
        m_IsSpecialRune = false;
        if (m_bClicking == false)
        {
            AddAndProcessCoroutine(RuneUnitClickFunc());
        }
    }

    /// <summary>
    /// Zeroes both counters and forgets the clicked object, so the next click opens a fresh window.
    /// </summary>
    void ResetRuneUnitBtnClickParam()
    {
        m_ClickGameObj = null;
        m_ClickCount = 0;
        m_SpecialClickCount = 0;
    }
    /// <summary>
    /// Handles a resolved single click on an ordinary slot. The slot name is parsed to its
    /// position, and locked slots are ignored. It then selects the slot, switches the panels to
    /// ordinary mode, shows the item tip and redraws the detail panels.
    /// </summary>
    public void OnRuneUnitBtnOneClick(GameObject go)
    {
        int equipIndex = 0;
        // Slot names are the indices written by InitRuneEquipList. A name that does not parse ends
        // the click silently.
        if (!int.TryParse(go.name, out equipIndex))
        {
            return;
        }
        if (RuneData.IsEquipedRuneLock(equipIndex))
        {
            return;
        }

        CurSelectIndex = equipIndex;

        m_SpecialType = 0;
        ShowTip(go);
        InitRightPanel();

        // After the first accepted selection, guide mode ends and double clicks demount again.
        bGuideing = false;
    }
    /// <summary>
    /// Handles a resolved double click on an ordinary slot. It highlights the slot and asks the
    /// server to demount its rune. CurSelectIndex is set before OnRuneDemount because that method
    /// sends CurSelectIndex as the position.
    /// </summary>
    private void OnEquipRuneUnitDoubleClick(GameObject go)
    {
        int equipIndex = 0;
        if (!int.TryParse(go.name, out equipIndex))
        {
            return;
        }
        if (RuneData.IsEquipedRuneLock(equipIndex))
        {
            return;
        }

        SetAllRuneSelectFalse();
        SetRuneSelect(go.transform, true);

        CurSelectIndex = equipIndex;


        OnRuneDemount();

    }

    /// <summary>
    /// The special-slot counterpart of OnRuneUnitBtnClick. It counts into m_SpecialClickCount and
    /// marks the window as special.
    /// </summary>
    public void OnSpecialRuneUnitBtnClick(GameObject go)
    {
        m_ClickGameObj = go;
        m_SpecialClickCount++;
        m_IsSpecialRune = true;
        if (m_bClicking == false)
        {
            AddAndProcessCoroutine(RuneUnitClickFunc());
        }

    }
    /// <summary>
    /// Sets m_SpecialType to 1 or 2 by matching the clicked name against the two special slot
    /// roots, redraws the detail panels for that rune, then shows its tip. A name matching neither
    /// slot changes nothing.
    /// </summary>
    public void OnSpecialRuneUnitBtnOneClick(GameObject go)
    {
        if (go.name == m_SpecialRune1.name || go.name == m_SpecialRune2.name)
        {
            if (go.name == m_SpecialRune1.name)
            {
                m_SpecialType = 1;
            }
            else if (go.name == m_SpecialRune2.name)
            {
                m_SpecialType = 2;
            }

            InitSpecialRuneLevelUpPanel();

            ShowTip(go);
        }
    }

    /// <summary>
    /// Handles a resolved double click on a special slot. The displayed item id is looked up in the
    /// rune attribute table, and a special demount request is sent with that rune's RuneType. An
    /// empty slot, whose icon is inactive, sends nothing.
    /// </summary>
    public void OnSpecialRuneUnitBtnDoubleClick(GameObject go)
    {
        Transform child = go.transform.Find("Active");
        child = child.Find("SquareItemBig");
        if (child != null && child.gameObject.activeSelf)
        {

            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject, true, null);
            if (itemCtrl != null && itemCtrl.Item != null)
            {
                FB_RuneAttr runeAttr = FB_RuneAttrProvider.Instance.GetDataById(itemCtrl.Item.ItemId);
                if (runeAttr == null)
                {
                    return;
                }
                CG_DemountSpecialRune_Ask send = new CG_DemountSpecialRune_Ask();
                send.Type = runeAttr.RuneType;
                NetworkSystem.Instance.SendMessage(send);
            }
        }
    }


    /// <summary>
    /// Waits 0.24 seconds so that a second click can arrive. Example: two clicks on ordinary slot 3
    /// inside the window give m_ClickCount 2 and demount, while one click selects. During a guide,
    /// ordinary slots always resolve as single clicks.
    /// </summary>
    IEnumerator RuneUnitClickFunc()
    {
        m_bClicking = true;
        yield return new WaitForSeconds(0.24f);

        if (m_IsSpecialRune)
        {
            if (m_SpecialClickCount < 2)
            {
                OnSpecialRuneUnitBtnOneClick(m_ClickGameObj);

            }
            else
            {
                OnSpecialRuneUnitBtnDoubleClick(m_ClickGameObj);
            }
        }
        else
        {
            if (m_ClickCount < 2 || bGuideing)
            {
                OnRuneUnitBtnOneClick(m_ClickGameObj);

            }
            else
            {
                OnEquipRuneUnitDoubleClick(m_ClickGameObj);
            }

        }
        // The counters are cleared before m_bClicking is released, so the next click starts
        // counting from one.
        ResetRuneUnitBtnClickParam();
        m_bClicking = false;
    }


    /// <summary>
    /// 显示TIP
    /// </summary>
    /// <param name="go"></param>
    private void ShowTip(GameObject go)
    {
        SetAllRuneSelectFalse();
        SetRuneSelect(go.transform, true);
        Transform child = go.transform.Find("Active");
        child = child.Find("SquareItemBig");
        if (child != null && child.gameObject.activeSelf)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject, true, null);
            if (itemCtrl != null && itemCtrl.Item != null)
            {
                bool bShowTipRight = true;
                // Converts the icon position into the UI root's local space, where x above 0 means
                // the right half of the screen. Example: an icon at x=120 gives a tip anchored at
                // x=80, shown to the left. An icon at x=-120 gives x=-80, shown to the right. Both
                // are raised 40 on y.
                Vector3 vTipsPostion = UIRoot.list[0].transform.InverseTransformPoint(itemCtrl.transform.position);
                if (vTipsPostion.x > 0)
                {
                    vTipsPostion.x -= 40;
                    bShowTipRight = false;
                }
                else
                {
                    vTipsPostion.x += 40;
                }
                vTipsPostion.y += 40;
                Singleton<TipsManager>.Instance.ShowCommonItemTips(itemCtrl.Item, bShowTipRight, vTipsPostion, true);
            }
        }
    }

    /// <summary>
    /// 关符文背包界面
    /// </summary>
    /// <param name="go"></param>
    public void OnCloseRuneBagBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundType.Close); ;
    }
    /// <summary>
    /// 背包符文点击
    /// </summary>
    /// <param name="go"></param>
    public void OnBagRuneUnitBtnClick(long guid)
    {
        if (guid < 0)
        {
            return;
        }
        if (!RuneData.CanEquip(guid, CurSelectIndex))
        {
            MessageTipManager.ShowTips(4903);
            return;
        }
        CG_EquipRune_Ask send = new CG_EquipRune_Ask();
        send.Guid = guid;
        send.Pos = CurSelectIndex;
        NetworkSystem.Instance.SendMessage(send);

        OnCloseRuneBagBtnClick(gameObject);
    }

    /// <summary>
    /// Maps the current selection to the index the server expects: the slot position in ordinary
    /// mode, or the ERuneID value of a special rune. It sends a level-up request only if
    /// RuneData.CanLevelUp allows it. The result returns through Event_RuneLevelUp to OnLevelUp.
    /// </summary>
    public void OnLevelUpBtnCLick(GameObject go)
    {
        int uIndex = -1;
        if (m_SpecialType == 0)
        {
            uIndex = CurSelectIndex;
        }
        else if (m_SpecialType == 1)
        {
            uIndex = (int)ERuneID.SpecialRune1;
        }
        else if (m_SpecialType == 2)
        {
            uIndex = (int)ERuneID.SpecialRune2;
        }
        else
        {
            return;
        }

        if (!RuneData.CanLevelUp(uIndex))
        {
            return;
        }

        CG_LevelUpRune_Ask send = new CG_LevelUpRune_Ask();
        send.Index = uIndex;
        NetworkSystem.Instance.SendMessage(send);
    }
    /// <summary>
    /// Same target mapping as OnLevelUpBtnCLick, but checked with CanJieUp and sent as a Jie-up
    /// request.
    /// </summary>
    public void OnJieUpBtnClick(GameObject go)
    {
        int uIndex = -1;
        if (m_SpecialType == 0)
        {
            uIndex = CurSelectIndex;
        }
        else if (m_SpecialType == 1)
        {
            uIndex = (int)ERuneID.SpecialRune1;
        }
        else if (m_SpecialType == 2)
        {
            uIndex = (int)ERuneID.SpecialRune2;
        }
        else
        {
            return;
        }
        if (!RuneData.CanJieUp(uIndex))
        {
            return;
        }

        CG_JieUpRune_Ask send = new CG_JieUpRune_Ask();
        send.Index = uIndex;
        NetworkSystem.Instance.SendMessage(send);
    }
    public void OnGetPathBtnClick(GameObject go)
    {

        UIManager.ShowUI((int)EUIID.UnlockUI);
    }
    /// <summary>
    /// Plays the switch sound and pops the catalogue, building its contents on the first open. Each
    /// group's inner grid is repositioned before the outer table, so the table lays out groups at
    /// their current sizes. The scroll view is then reset to its start.
    /// </summary>
    public void OnShowRuneAllPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundType.Switch);
        UIAnimationUtil.AddPopUIAnimation((int)EUIID.RuneSetUI, RuneAllPanel);
        if (initRuneAllPanel == false)
        {
            InitRuneAllPanel();
            initRuneAllPanel = true;
        }

        for (int i = 0; i < RuneAllList.transform.childCount; i++)
        {
            Transform parent = RuneAllList.transform.GetChild(i).Find("List");
            if (parent != null)
            {
                UIGrid grid = parent.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
            }
        }
        RuneAllList.Reposition();
        RuneAllScrollView.ResetPosition();
    }
    public void OnCloseRuneAllPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundType.Close);
        CloseRuneAllPanel();
    }

    /// <summary>
    /// Hides the catalogue without tearing down its contents, so the next open reuses the built
    /// groups.
    /// </summary>
    void CloseRuneAllPanel()
    {
        RuneAllPanel.SetActive(false);
    }
    /// <summary>
    /// Opens a help box whose title and body come from dictionary strings 4909 and 4910.
    /// </summary>
    public void OnHelpBtnClick(GameObject go)
    {
        string title = StrDictionary.GetClientDictionaryString(4909);
        string desc = StrDictionary.GetClientDictionaryString(4910);
        HelpTipsUI.OpenWaitBox(title, desc);
    }
    #endregion

    #endregion
    /// <summary>
    /// 升级动画
    /// </summary>
    /// <param name="nIndex"></param>
    private void OnLevelUp(int nIndex)
    {
        if (nIndex > 7)
        {

            if (nIndex == 8)
            {
                SetSpecialRune(m_SpecialRune1, RuneData.SpecialRune1, 1);
            }
            else if (nIndex == 9)
            {
                SetSpecialRune(m_SpecialRune2, RuneData.SpecialRune2, 2);
            }
            else
            {
                return;
            }
        }
        else
        {
            if (nIndex < 0 || nIndex >= RuneEquipList.Length)
            {
                return;
            }

            SetRuneEquip(RuneEquipList[nIndex], nIndex);
        }

        // After the slot redraw, the detail panels are redrawn and both effects are switched off
        // and on, so they play again even if still active from an earlier level-up.
        InitRightPanel();
        LevelUpEffect.gameObject.SetActive(false);
        LevelUpEffect.gameObject.SetActive(true);
        m_JieUpEffect.SetActive(false);
        m_JieUpEffect.SetActive(true);
        UpdateRedPoint();
    }
    /// <summary>
    /// 装备事件
    /// </summary>
    /// <param name="nIndex"></param>
    private void OnEquip(int nIndex)
    {
        EffectManager.Instance.RemoveByGroupName("RuneEquipEffect");
        // The removal above happens even for an out-of-range index, which then returns without
        // drawing.
        if (nIndex < 0 || nIndex >= RuneEquipList.Length)
        {
            return;
        }
        SetRuneEquip(RuneEquipList[nIndex], nIndex);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shenwenXQ_01", RuneEquipList[nIndex].gameObject, 0, "RuneEquipEffect");


        InitRightPanel();
        UpdateRedPoint();
    }

    /// <summary>
    /// Handles Event_SpecialRuneChange. The type is compared with ERuneType values, and any other
    /// type leaves the screen unchanged.
    /// </summary>
    private void OnSpecialRuneEquip(int type)
    {
        if (type == (int)ERuneType.SpecialRune1 || type == (int)ERuneType.SpecialRune2)
        {
            if (type == (int)ERuneType.SpecialRune1)
            {
                SetSpecialRune(m_SpecialRune1, RuneData.SpecialRune1, 1);
            }
            else if (type == (int)ERuneType.SpecialRune2)
            {
                SetSpecialRune(m_SpecialRune2, RuneData.SpecialRune2, 2);
            }
            InitRightPanel();
            UpdateRedPoint();
        }

    }

    /// <summary>
    /// Redraws a slot after a demount result, clears every highlight and refreshes the red points.
    /// </summary>
    private void OnDemount(int nIndex)
    {
        if (nIndex < 0 || nIndex >= RuneEquipList.Length)
        {
            return;
        }
        SetRuneEquip(RuneEquipList[nIndex], nIndex);
        SetAllRuneSelectFalse();
        UpdateRedPoint();
    }
    /// <summary>
    /// 1-8的ICON
    /// </summary>
    private void InitRuneEquipList()
    {
        for (int i = 0; i < RuneEquipList.Length; i++)
        {
            SetRuneEquip(RuneEquipList[i], i);
            RuneEquipList[i].name = i.ToString();
        }
    }
    private void InitSpecialRune()
    {
        SetSpecialRune(m_SpecialRune1, RuneData.SpecialRune1, 1);
        SetSpecialRune(m_SpecialRune2, RuneData.SpecialRune2, 2);
    }

    /// <summary>
    /// 1-8技能ICON设置
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="nIndex"></param>
    private void SetRuneEquip(Transform trans, int nIndex)
    {
        bool bUnlock = !RuneData.IsEquipedRuneLock(nIndex);
        SMDRuneDataUnit vUnit = RuneData.GetEquipedRuneUnitByIndex(nIndex);
        bool bEmpty = vUnit == null;

        Transform child = trans.Find("Lock");
        if (child != null)
        {
            child.gameObject.SetActive(!bUnlock);
        }
        child = trans.Find("Active");
        if (child != null)
        {
            child.gameObject.SetActive(bUnlock);
            if (bUnlock)
            {
                Transform sub = child.Find("SquareItemBig");
                if (sub != null)
                {
                    sub.gameObject.SetActive(!bEmpty);
                    if (!bEmpty)
                    {
                        UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(sub.gameObject, true, null);
                        if (itemCtrl != null)
                        {
                            Games.Item.CItem item = itemCtrl.Item;
                            if (item == null)
                            {
                                // The icon's existing CItem is reused when present and is cleaned
                                // before the rune's id and guid are written.
                                item = new Games.Item.CItem();
                            }
                            item.CleanUp();
                            item.ItemId = vUnit.Id;
                            item.ItemGuid = vUnit.Guid;
                            itemCtrl.ChangeItem(item, 0);
                        }

                        Transform uSub = sub.Find("Level");
                        if (uSub != null)
                        {
                            UILabel uLabel = uSub.GetComponent<UILabel>();
                            // Writes the level as "Lv." followed by the number, for example
                            // "Lv.5".
                            UIManager.SetLabel(uLabel, "Lv." + vUnit.Level);


                            UnityEngine.Transform uChild = uSub.Find("Name");
                            if (uChild != null)
                            {
                                uLabel = uChild.GetComponent<UILabel>();
                                FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
                                if (commonItem != null)
                                {

                                    UIManager.SetLabel(uLabel, commonItem.Name);
                                    UIManager.SetLabelColorByQuality(uLabel, commonItem.Quality);
                                }
                                else
                                {
                                    UIManager.SetLabel(uLabel, "");
                                }
                            }
                        }
                        uSub = sub.Find("Jie");
                        if (uSub != null)
                        {
                            UILabel uLabel = uSub.GetComponent<UILabel>();
                            // The Jie label appears only when Jie is above 0, formatted through
                            // dictionary string 2003046.
                            if (vUnit.Jie > 0)
                            {
                                uLabel.gameObject.SetActive(true);
                                UIManager.SetLabel(uLabel, StrDictionary.GetClientDictionaryString(2003046, vUnit.Jie));
                            }
                            else
                            {
                                uLabel.gameObject.SetActive(false);
                            }
                        }
                    }
                }
                sub = child.Find("Empty");
                if (sub != null)
                {
                    sub.gameObject.SetActive(bEmpty);

                    UIButton btn = sub.GetComponent<UIButton>();
                    if (btn != null)
                    {
                        // Clicking the Empty placeholder clears highlights and shows tip 2030117
                        // through RuneEmputyOnClick.
                        EventDelegate.Add(btn.onClick, RuneEmputyOnClick);
                    }
                }
            }
        }

        SetRuneSelect(trans, nIndex == CurSelectIndex, !bUnlock);

        // The red point here reflects only level-up for an equipped rune, or equipping for an
        // empty slot. UpdateRedPoint later also lights it for Jie-up.
        child = trans.Find("RedPoint");
        if (child != null)
        {
            if (!bUnlock)
            {
                child.gameObject.SetActive(false);
            }
            else
            {
                if (!bEmpty)
                {
                    child.gameObject.SetActive(RuneData.CanLevelUp(nIndex));
                }
                else
                {
                    child.gameObject.SetActive(RuneData.CanEquip(nIndex));
                }
            }
        }
    }
    //特殊符文
    private void SetSpecialRune(Transform trans, SMDRuneDataUnit vUnit, int nRuneType)
    {
        bool bEmpty = vUnit == null;

        Transform child = trans.Find("Lock");

        child = trans.Find("Active");
        if (child != null)
        {
            Transform activeIcon = child.Find("SquareItemBig");
            if (activeIcon != null)
            {
                activeIcon.gameObject.SetActive(!bEmpty);
                if (!bEmpty)
                {
                    UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(activeIcon.gameObject, true, null);
                    if (itemCtrl != null)
                    {
                        Games.Item.CItem item = itemCtrl.Item;
                        if (item == null)
                        {
                            item = new Games.Item.CItem();
                        }
                        item.CleanUp();
                        item.ItemId = vUnit.Id;
                        item.ItemGuid = vUnit.Guid;
                        itemCtrl.ChangeItem(item, 0);
                    }

                    Transform uSub = activeIcon.Find("Level");
                    if (uSub != null)
                    {
                        UILabel uLabel = uSub.GetComponent<UILabel>();
                        UIManager.SetLabel(uLabel, "Lv." + vUnit.Level);


                        UnityEngine.Transform uChild = uSub.Find("Name");
                        if (uChild != null)
                        {
                            uLabel = uChild.GetComponent<UILabel>();
                            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
                            if (commonItem != null)
                            {

                                UIManager.SetLabel(uLabel, commonItem.Name);
                                UIManager.SetLabelColorByQuality(uLabel, commonItem.Quality);
                            }
                            else
                            {
                                UIManager.SetLabel(uLabel, "");
                            }
                        }
                    }

                    uSub = activeIcon.Find("Jie");
                    if (uSub != null)
                    {
                        UILabel uLabel = uSub.GetComponent<UILabel>();
                        if (vUnit.Jie > 0)
                        {
                            uLabel.gameObject.SetActive(true);
                            UIManager.SetLabel(uLabel, StrDictionary.GetClientDictionaryString(2003046, vUnit.Jie));
                        }
                        else
                        {
                            uLabel.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // The empty placeholder of a special slot opens the rune source screen through
            // SpecialRuneEmputyOnClick.
            activeIcon = child.Find("panel/Empty");
            if (activeIcon != null)
            {
                activeIcon.gameObject.SetActive(bEmpty);

                UIButton btn = activeIcon.GetComponent<UIButton>();
                if (btn != null)
                {
                    EventDelegate.Add(btn.onClick, SpecialRuneEmputyOnClick);
                }
            }
            CheckSpecialRune(nRuneType, trans);
        }
    }

    /// <summary>
    /// Opens the Mercenary screen when mission data for ChapterUnLockHeroEx is at least 101. Once
    /// the screen is shown, the callback records cache info 1 and fires Event_SwitchPanel. Below
    /// 101 it shows tip 1662125 instead.
    /// </summary>
    private void SpecialRuneEmputyOnClick()
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_ChapterUnLockHeroEx) >= 101)
        {
            UIManager.ShowUI((int)EUIID.Mercenary, delegate (bool bSync, object[] vParam)
            {
                UIManager.AddCacheUIInfo(1);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
            });
        }
        else
        {
            MessageTipManager.ShowTips(1662125);
        }
    }

    private void RuneEmputyOnClick()
    {
        SetAllRuneSelectFalse();
        MessageTipManager.ShowTips(2030117);
    }

    /// <summary>
    /// Clears the highlight on all ten slots without touching CurSelectIndex or m_SpecialType, so
    /// the detail panels keep their current rune.
    /// </summary>
    private void MaskOnClick(GameObject go)
    {
        for (int i = 0; i < RuneEquipList.Length; i++)
        {
            SetRuneSelect(RuneEquipList[i], false);
        }
        SetRuneSelect(m_SpecialRune1, false);
        SetRuneSelect(m_SpecialRune2, false);
    }

    private void SetAllRuneSelectFalse()
    {
        for (int i = 0; i < RuneEquipList.Length; i++)
        {
            SetRuneSelect(RuneEquipList[i], false);
        }
        SetRuneSelect(m_SpecialRune1, false);
        SetRuneSelect(m_SpecialRune2, false);
    }
    /// <summary>
    /// 符文选择框
    /// </summary>
    /// <param name="t"></param>
    /// <param name="bSelect"></param>
    private void SetRuneSelect(Transform t, bool bSelect, bool bLock = false)
    {
        Transform child = t.Find("Active");
        if (child != null)
        {
            Transform child2 = child.Find("Empty");
            if (child2 != null && child2.gameObject.activeSelf)
            {
                bSelect = false;
            }
        }
        child = t.Find("Select");
        if (child != null)
        {
            child.gameObject.SetActive(bSelect);
        }
    }
    /// <summary>
    /// 右侧详情界面初始化
    /// </summary>
    private void InitRightPanel()
    {
        RuneLevelUpPanel.SetActive(false);
        SMDRuneDataUnit vUnit = null;
        if (m_SpecialType == 0)
        {
            vUnit = RuneData.GetEquipedRuneUnitByIndex(CurSelectIndex);
        }
        else if (m_SpecialType == 1)
        {
            vUnit = RuneData.SpecialRune1;
        }
        else if (m_SpecialType == 2)
        {
            vUnit = RuneData.SpecialRune2;
        }

        RuneLevelUpPanel.SetActive(vUnit != null);
        if (vUnit != null)
        {
            m_CurRuneUnit = vUnit;
            InitLevelUpPanel(vUnit);
            InitJieUpPanel(vUnit);
        }
        UpdateRedPoint();
    }
    /// <summary>
    /// 已装备符文ICON
    /// </summary>
    /// <returns></returns>
    private void ResetRuneItem(Transform trans, SMDRuneDataUnit vUnit)
    {
        FB_RuneAttr vAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit._Id);
        if (vAttr == null)
        {
            return;
        }
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vUnit._Id);
        if (commonItem == null)
        {
            return;
        }


        Transform child = trans.Find("SquareItemBig");
        if (child != null)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject, true, null);
            if (itemCtrl != null)
            {
                Games.Item.CItem item = itemCtrl.Item;
                if (item == null)
                {
                    item = new Games.Item.CItem();
                }
                item.CleanUp();
                item.ItemId = vUnit._Id;
                itemCtrl.ChangeItem(item, m_AllPanelBitNum);
                itemCtrl.SetBtnOnClickNoneBtn();
            }
        }
        child = trans.Find("Name");
        if (child != null)
        {
            UILabel uLabel = child.GetComponent<UILabel>();
            UIManager.SetLabel(uLabel, commonItem.Name);
            UIManager.SetLabelColorByQuality(uLabel, commonItem.Quality);
        }
        child = trans.Find("Level");
        if (child != null)
        {
            if (vAttr.RuneType == 3)
            {
                child.gameObject.SetActive(false);
            }
            else
            {
                child.gameObject.SetActive(true);
                UIManager.SetLabel(child.GetComponent<UILabel>(), " LV." + vUnit._Level);
            }
        }

        for (int i = 0; i < vAttr.AttrIDListLength; i++)
        {
            child = trans.Find("Attr" + i);
            if (child != null)
            {
                bool bShow = vAttr.GetAttrIDList(i) >= 0;
                child.gameObject.SetActive(bShow);
                if (bShow)
                {
                    string desc = StrDictionary.GetClientDictionaryString(vAttr.GetAttrIDList(i));
                    desc += UIManager.GetAttrValueStringIncOrDel(vAttr.GetAttrValueList(i) + vAttr.GetAttrValueIncList(i) * (vUnit.Level - 1), (EPropertyType)vAttr.GetAttrIDList(i));

                    UIManager.SetLabel(child.GetComponent<UILabel>(), desc);
                }
            }
        }

        child = trans.Find("Contain");
        if (child != null)
        {
            child.gameObject.SetActive(RuneData.EquipedRuneContainAttr(vUnit.Id, CurSelectIndex));
        }

    }

    /// <summary>
    /// 符文说明
    /// </summary>
    bool initRuneAllPanel = false;

    /// <summary>
    /// Builds the catalogue from every rune attribute row, skipping rows with no common item or
    /// with a LevelupType below 0. Rows with quality outside 2 to 5, or with no unlock tower, are
    /// also skipped, except the two special rune ids. Rows are grouped under a panel named by their
    /// unlock tower id, with 0 used for the special runes.
    /// </summary>
    private void InitRuneAllPanel()
    {
        int towerId = -1;
        Transform panelTrans = null;

        bool IsNew = true;//添加新的Panel

        List<FB_RuneAttr> rSAttrList = FB_RuneAttrProvider.Instance.ListData;
        for (int i = 0; i < rSAttrList.Count; i++)
        {
            FB_CommonItem cItem = FB_CommonItemProvider.Instance.GetDataById(rSAttrList[i].ID);
            if (cItem == null)
            {
                continue;
            }

            if (rSAttrList[i].LevelupType < 0)//道具
            {
                continue;
            }

            if (cItem.Quality < 2 || cItem.Quality > 5)
            {
                //如果是特殊符文特殊加载
                if (cItem.Id != 161000505 && cItem.Id != 161000515)
                {
                    continue;
                }

            }

            if (rSAttrList[i].UnlockTowID < 0 && cItem.Id != 161000505 && cItem.Id != 161000515)
            {
                continue;
            }
            if (cItem.Id != 161000505 && cItem.Id != 161000515)//加载特殊符文
            {
                towerId = rSAttrList[i].UnlockTowID;
            }
            else
            {
                towerId = 0;
            }
            // IsNew stays true only for the row that creates its group. That row fills the
            // prefab's template child, and later rows of the group clone child 0.
            IsNew = false;
            panelTrans = RuneAllList.transform.Find(towerId.ToString());
            if (panelTrans == null)
            {
                panelTrans = GameObject.Instantiate(RuneAllItemPrefab, RuneAllList.transform).transform;
                panelTrans.name = towerId.ToString();

                FB_CopySceneTower towerData = FB_CopySceneTowerProvider.Instance.GetDataById(towerId);
                // Titles are set on new groups from the tower name, except for the first tower in
                // the table, whose title keeps the prefab's state. Special runes get dictionary
                // string 2030151.
                if (towerData != null && towerId != FB_CopySceneTowerProvider.Instance.ListData.First().Id)
                {
                    Transform child = panelTrans.Find("Title");
                    if (child != null)
                    {
                        child.gameObject.SetActive(true);
                        UIManager.SetLabel(child.GetComponent<UILabel>(), towerData.TowerName);
                    }

                }
                else if (cItem.Id == 161000505 || cItem.Id == 161000515) //加载特殊符文
                {
                    Transform child = panelTrans.Find("Title");
                    if (child != null)
                    {
                        child.gameObject.SetActive(true);
                        UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2030151));
                    }

                }

                IsNew = true;
            }

            Transform contain = panelTrans.Find("List");
            if (contain != null)
            {
                AddRuneAllItem(contain, rSAttrList[i].ID, IsNew);
            }
        }

        // Lays out the table and resets the scroll view once all groups are filled.
        RuneAllList.Reposition();
        RuneAllScrollView.ResetPosition();
    }
    /// <summary>
    /// 添加符文icon与名称，解锁条件说明
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="nId"></param>
    private void AddRuneAllItem(Transform trans, int nId, bool bIsNew)
    {
        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(nId);
        if (commonItem == null)
        {
            return;
        }
        Transform newChild = null;
        if (bIsNew)
        {
            newChild = trans.GetChild(0);
        }
        else
        {
            newChild = GameObject.Instantiate(trans.GetChild(0).gameObject, trans).transform;
        }
        newChild.name = nId.ToString();

        Transform child = newChild.Find("SquareItemBig");
        if (child != null)
        {
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(child.gameObject, true, null);
            if (itemCtrl != null)
            {
                Games.Item.CItem item = itemCtrl.Item;
                if (item == null)
                {
                    item = new Games.Item.CItem();
                }
                item.CleanUp();
                item.ItemId = nId;
                itemCtrl.ChangeItem(item, m_AllPanelBitNum);
                itemCtrl.SetBtnOnClickNoneBtn();
            }

            // When the rune has a sex-specific row, the icon sprite is the men's icon for player
            // Sex 1 and the women's icon for any other value. Without such a row, the common item
            // icon is used.
            FB_CommonItemDataAboutSex commonItemDataAboutSex = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(nId);
            if (commonItemDataAboutSex != null)
            {
                if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                {
                    UIManager.SetSprite(child.GetComponent<UISprite>(), commonItemDataAboutSex.MenIcon);
                }
                else
                {
                    UIManager.SetSprite(child.GetComponent<UISprite>(), commonItemDataAboutSex.WomenIcon);
                }
            }
            else
            {
                UIManager.SetSprite(child.GetComponent<UISprite>(), commonItem.Icon);
            }
        }
        child = newChild.Find("Name");
        if (child != null)
        {
            UILabel uLabel = child.GetComponent<UILabel>();
            UIManager.SetLabel(uLabel, commonItem.Name);
            UIManager.SetLabelColorByQuality(uLabel, commonItem.Quality);
        }
        child = newChild.Find("Label");
        if (child != null)
        {
            // Catalogue entries always show level 1, not the player's current level.
            UIManager.SetLabel(child.GetComponent<UILabel>(), " LV.1");
        }
    }
    /// <summary>
    /// 提示解锁第八个符文的界面
    /// </summary>
    private void UpdateUnLockDesc()
    {
        if (!RuneData.IsEquipedRuneLock(7))
        {
            UnLockDesc.gameObject.SetActive(false);
            return;
        }
        UnLockDesc.gameObject.SetActive(true);
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionDataId_ChapterUnLockHeroEx);
        // Zero or negative progress falls back to the first tower's id, so the scan starts above
        // that tower.
        if (missionData <= 0)
        {
            missionData = FB_CopySceneTowerProvider.Instance.ListData.First().Id;
        }
        FB_CopySceneTower towerData = null;
        List<FB_CopySceneTower> towerDataList = FB_CopySceneTowerProvider.Instance.ListData;
        for (int i = 0; i < towerDataList.Count; i++)
        {
            if (towerDataList[i].Id > missionData && towerDataList[i].IsUnlockRune == true)
            {
                towerData = towerDataList[i];
                break;
            }
        }
        // With no matching tower left, the hint is hidden.
        if (towerData == null)
        {
            UnLockDesc.gameObject.SetActive(false);
            return;
        }
        UIManager.SetLabel(UnLockDesc, StrDictionary.GetClientDictionaryString(4901, towerData.TowerName + towerData.Name));

    }

    /// <summary>
    /// Refreshes all ten red points: the eight ordinary slots with their lock state, then the two
    /// special slots.
    /// </summary>
    private void UpdateRedPoint()
    {
        for (int i = 0; i < RuneEquipList.Length; i++)
        {
            bool bUnlock = !RuneData.IsEquipedRuneLock(i);

            CheckRedPoint(RuneData.GetEquipedRuneUnitByIndex(i), RuneEquipList[i], i, bUnlock);
        }

        CheckSpecialRune((int)ERuneType.SpecialRune1, m_SpecialRune1);
        CheckSpecialRune((int)ERuneType.SpecialRune2, m_SpecialRune2);
    }

    /// <summary>
    /// 检测1-8符文红点
    /// </summary>
    /// <param name="vUnit"></param>
    /// <param name="nRoot"></param>
    /// <param name="nIndex"></param>
    /// <param name="active"></param>
    private void CheckRedPoint(SMDRuneDataUnit vUnit, Transform nRoot, int nIndex, bool active)
    {
        bool bEmpty = vUnit == null;
        Transform child = nRoot.Find("RedPoint");
        if (child != null)
        {
            if (!active)
            {
                child.gameObject.SetActive(false);
            }
            else
            {
                if (!bEmpty)
                {
                    if (RuneData.CanJieUp(nIndex))
                    {
                        child.gameObject.SetActive(true);
                    }
                    else
                    {
                        child.gameObject.SetActive(RuneData.CanLevelUp(nIndex));
                    }
                }
                else
                {
                    child.gameObject.SetActive(RuneData.CanEquip(nIndex));
                }
            }
        }
    }
    /// <summary>
    /// 检测９－１０符文红点
    /// </summary>
    /// <param name="nRuneType"></param>
    /// <param name="nRoot"></param>
    private void CheckSpecialRune(int nRuneType, Transform nRoot)
    {
        Transform child = nRoot.Find("RedPoint");
        if (child == null)
        {
            return;
        }
        if (nRuneType == (int)ERuneType.SpecialRune1)
        {
            if (RuneData.SpecialRune1 != null)
            {
                if (RuneData.CanJieUp((int)ERuneID.SpecialRune1))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(RuneData.CanLevelUp((int)ERuneID.SpecialRune1));
                }
            }
            else
            {
                FB_RuneAttr cRuneAttr = null;
                // Bag entries without a rune attribute row are skipped. The scan stops at the
                // first match.
                for (int i = 0; i < RuneData.RuneDataBag.Count; i++)
                {
                    cRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(RuneData.RuneDataBag[i].Id);
                    if (cRuneAttr == null)
                    {
                        continue;
                    }

                    if (cRuneAttr.RuneType == (int)ERuneType.SpecialRune1)
                    {
                        child.gameObject.SetActive(true);
                        return;
                    }
                }
                child.gameObject.SetActive(false);
            }
        }
        else if (nRuneType == (int)ERuneType.SpecialRune2)
        {
            if (RuneData.SpecialRune2 != null)
            {
                if (RuneData.CanJieUp((int)ERuneID.SpecialRune2))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(RuneData.CanLevelUp((int)ERuneID.SpecialRune2));
                }
            }
            else
            {
                FB_RuneAttr cRuneAttr = null;
                for (int i = 0; i < RuneData.RuneDataBag.Count; i++)
                {
                    cRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(RuneData.RuneDataBag[i].Id);
                    if (cRuneAttr == null)
                    {
                        continue;
                    }

                    if (cRuneAttr.RuneType == (int)ERuneType.SpecialRune2)
                    {
                        child.gameObject.SetActive(true);
                        return;
                    }
                }
                child.gameObject.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Deactivates the whole screen object when Event_ChangeShader fires.
    /// </summary>
    private void ChangeShader()
    {
        gameObject.SetActive(false);
    }

    #region NEW
    /// <summary>
    /// Also bound to Event_RuneDemount. It refuses when the bag already holds MaxCount or more
    /// runes, otherwise it asks the server to demount the rune at CurSelectIndex. The result
    /// arrives through Event_RuneDemountRet to OnDemount.
    /// </summary>
    private void OnRuneDemount()
    {
        if (RuneData.RuneDataBag.Count >= MaxCount)
        {
            MessageTipManager.ShowTips(2030150);
            return;
        }
        CG_DemountRune_Ask send = new CG_DemountRune_Ask();
        send.Pos = CurSelectIndex;
        NetworkSystem.Instance.SendMessage(send);
    }

    /// <summary>
    /// Pops the level-up popup for m_CurRuneUnit, hides the level-up effect so the next OnLevelUp
    /// replays it from the start, and redraws the panel contents.
    /// </summary>
    private void ShowLevelUpPanel()
    {
        if (m_CurRuneUnit != null)
        {
            UIAnimationUtil.AddPopUIAnimation((int)EUIID.RuneSetUI, m_LevelUpPanel);

            LevelUpEffect.gameObject.SetActive(false);
            InitLevelUpPanel(m_CurRuneUnit);
        }
    }

    private void HideLevelUpPanel()
    {
        m_LevelUpPanel.SetActive(false);
    }

    /// <summary>
    /// The special-slot version of InitRightPanel. For an empty special slot it returns right after
    /// hiding the container, skipping the red-point refresh and leaving m_CurRuneUnit unchanged.
    /// </summary>
    private void InitSpecialRuneLevelUpPanel()
    {
        if (m_SpecialType == 1 || m_SpecialType == 2)
        {
            RuneLevelUpPanel.SetActive(false);
            SMDRuneDataUnit vUnit = null;

            if (m_SpecialType == 1)
            {
                vUnit = RuneData.SpecialRune1;
            }
            else if (m_SpecialType == 2)
            {
                vUnit = RuneData.SpecialRune2;
            }

            if (vUnit == null)
            {
                return;
            }
            RuneLevelUpPanel.SetActive(vUnit != null);
            if (vUnit != null)
            {
                m_CurRuneUnit = vUnit;
                InitLevelUpPanel(vUnit);
                InitJieUpPanel(vUnit);
            }
            UpdateRedPoint();
        }

    }

    /// <summary>
    /// Fills the level-up panel. The title is the passive skill name or item name plus " LV." and
    /// the level. The exp row for the current level decides between the normal and max-level views.
    /// Stat rows show current and next values, followed by the exp cost and button state.
    /// </summary>
    private void InitLevelUpPanel(SMDRuneDataUnit vUnit)
    {
        if (vUnit == null)
        {
            return;
        }

        LevelUpPanel.SetActive(true);
        MaxLevelPanel.SetActive(false);

        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
        if (commonItem == null)
        {
            return;
        }
        FB_RuneAttr cRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (cRuneAttr == null)
        {
            return;
        }

        Games.Item.CItem item = RuneItemCtrl.Item;
        if (item == null)
        {
            item = new Games.Item.CItem();
        }
        item.CleanUp();
        item.ItemId = vUnit.Id;
        RuneItemCtrl.ChangeItem(item, m_JieUpOrLevelBitNum);

        FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(cRuneAttr.PassiveSkillID);

        StringBuilder sb = MyStrBuilder.Get();
        if (passiveSkill == null)
        {
            sb.Append(commonItem.Name);
            sb.Append(" LV.");
            sb.Append(vUnit.Level);
        }
        else
        {
            sb.Append(passiveSkill.Name);
            sb.Append(" LV.");
            sb.Append(vUnit.Level);
        }
        string strRuneName = sb.ToString();
        MyStrBuilder.Recycle(sb);

        UIManager.SetLabel(RuneName, strRuneName);
        UIManager.SetLabelColorByQuality(RuneName, commonItem.Quality);

        // A missing exp row for the current level means no further level exists, so the max-level
        // rows are drawn and the method returns before the cost and button.
        FB_RuneLevelExp cRuneExp = FB_RuneLevelExpProvider.Instance.GetDataById(vUnit.Level);

        if (cRuneExp == null)
        {
            //满级属性
            LevelUpPanel.SetActive(false);
            MaxLevelPanel.SetActive(true);

            for (int i = 0; i < RuneMaxLevel.Length; i++)
            {
                if (passiveSkill == null)
                {
                    bool bShow = i < cRuneAttr.AttrIDListLength && cRuneAttr.GetAttrIDList(i) >= 0;
                    RuneMaxLevel[i].gameObject.SetActive(bShow);
                    if (bShow)
                    {
                        string attrDesc = StrDictionary.GetClientDictionaryString(cRuneAttr.GetAttrIDList(i));
                        string attrValue = UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * (vUnit.Level - 1) + cRuneAttr.GetAttrValueJieIncList(i) * vUnit.Jie, (EPropertyType)cRuneAttr.GetAttrIDList(i));
                        Transform child = RuneMaxLevel[i].Find("Attr");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                        }
                        child = RuneMaxLevel[i].Find("Value");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue);
                        }
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        RuneMaxLevel[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        string attrDesc = passiveSkill.Name;
                        // Skill runes show (base + levelValue × (Level - 1) + jieValue × Jie) /
                        // 10000 followed by "%". For example, base 500, levelValue 100, level 3
                        // and Jie 0 give 700/10000, shown as "0.07%".
                        float attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * (vUnit.Level - 1) + cRuneAttr.RuneSkillJieValue * vUnit.Jie) / 10000.0f;
                        Transform child = RuneMaxLevel[i].Find("Attr");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                        }
                        child = RuneMaxLevel[i].Find("Value");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue + "%");
                        }
                    }
                }


            }
            return;
        }
        for (int i = 0; i < RuneLevelUp.Length; i++)
        {
            if (passiveSkill == null)
            {
                bool bShow = i < cRuneAttr.AttrIDListLength && cRuneAttr.GetAttrIDList(i) >= 0;
                RuneLevelUp[i].gameObject.SetActive(bShow);
                if (bShow)
                {
                    string attrDesc = StrDictionary.GetClientDictionaryString(cRuneAttr.GetAttrIDList(i));
                    // The current stat is base + inc × (Level - 1) + jieInc × Jie. Example: base
                    // 100, inc 10, jieInc 50, level 3, Jie 1 gives 100+20+50 = 170.
                    string attrValue = UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * (vUnit.Level - 1) + cRuneAttr.GetAttrValueJieIncList(i) * vUnit.Jie, (EPropertyType)cRuneAttr.GetAttrIDList(i));
                    Transform child = RuneLevelUp[i].Find("Attr");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                    child = RuneLevelUp[i].Find("Value");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue);
                    }
                    child = RuneLevelUp[i].Find("Next");
                    if (child != null)
                    {
                        // The Next value uses Level in place of Level - 1. For the example above
                        // it shows 180.
                        attrDesc = UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * vUnit.Level + cRuneAttr.GetAttrValueJieIncList(i) * vUnit.Jie, (EPropertyType)cRuneAttr.GetAttrIDList(i));
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                }
            }
            else
            {
                if (i == 1)
                {
                    RuneLevelUp[i].gameObject.SetActive(false);
                }
                else
                {
                    string attrDesc = passiveSkill.Name;
                    float attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * (vUnit.Level - 1) + cRuneAttr.RuneSkillJieValue * vUnit.Jie) / 10000.0f;
                    Transform child = RuneLevelUp[i].Find("Attr");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                    sb = MyStrBuilder.Get();
                    sb.Append(attrValue);
                    sb.Append("%");
                    strRuneName = sb.ToString();
                    MyStrBuilder.Recycle(sb);
                    child = RuneLevelUp[i].Find("Value");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), strRuneName);
                    }
                    child = RuneLevelUp[i].Find("Next");
                    if (child != null)
                    {
                        attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * vUnit.Level + cRuneAttr.RuneSkillJieValue * vUnit.Jie) / 10000.0f;
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue + "%");
                    }
                }

            }


        }
        // The needed exp is read from the column LevelupType - 1 of the level's exp row. For
        // example, LevelupType 2 reads column 1.
        int needExp = cRuneExp.GetQualityList(cRuneAttr.LevelupType - 1);
        int countExp = GameManager.gameManager.PlayerDataPool.Money.GetMoney_RuneExp();
        string strNum = null;
        if (countExp < needExp)
        {
            strNum = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], countExp.ToString());
        }
        else
        {
            strNum = countExp.ToString();
        }

        sb = MyStrBuilder.Get();
        sb.Append(strNum);
        sb.Append("/");
        sb.Append(needExp);
        strRuneName = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(NeedExp, ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], strRuneName));
        // The button follows RuneData.CanLevelUp for the same target index that OnLevelUpBtnCLick
        // would send.
        if (m_SpecialType == 0)
        {
            LevelUpBtn.isEnabled = RuneData.CanLevelUp(CurSelectIndex);
        }
        else if (m_SpecialType == 1)
        {
            LevelUpBtn.isEnabled = RuneData.CanLevelUp((int)ERuneID.SpecialRune1);
        }
        else if (m_SpecialType == 2)
        {
            LevelUpBtn.isEnabled = RuneData.CanLevelUp((int)ERuneID.SpecialRune2);
        }

        LevelUpRedPoint.SetActive(LevelUpBtn.isEnabled);

        // Disabling, resetting tweenFactor to 0 and re-enabling makes both slide-in tweens replay
        // from the start on every redraw.
        m_TweenPosLevelUp1.enabled = false;
        m_TweenPosLevelUp2.enabled = false;
        m_TweenPosLevelUp1.tweenFactor = 0f;
        m_TweenPosLevelUp2.tweenFactor = 0f;
        m_TweenPosLevelUp1.enabled = true;
        m_TweenPosLevelUp2.enabled = true;

    }

    /// <summary>
    /// Fills the Jie-up panel the same way InitLevelUpPanel fills the level-up panel, keyed on Jie
    /// instead of level. A missing Jie exp row switches to the max-Jie rows. Next values use Jie +
    /// 1 with the level term unchanged. The material icon shows the owned count against the row's
    /// ItemNum.
    /// </summary>
    private void InitJieUpPanel(SMDRuneDataUnit vUnit)
    {
        if (vUnit == null)
        {
            return;
        }

        JieUpPanel.SetActive(true);
        MaxJiePanel.SetActive(false);

        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
        if (commonItem == null)
        {
            return;
        }
        FB_RuneAttr cRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (cRuneAttr == null)
        {
            return;
        }

        FB_RuneJieExp cRuneJieExp = FB_RuneJieExpProvider.Instance.GetDataById(vUnit.Jie);
        Games.Item.CItem item = RuneItemCtrl2.Item;
        if (item == null)
        {
            item = new Games.Item.CItem();
        }
        item.CleanUp();
        item.ItemId = vUnit.Id;
        RuneItemCtrl2.ChangeItem(item, m_JieUpOrLevelBitNum);


        FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(cRuneAttr.PassiveSkillID);
        if (passiveSkill == null)
        {
            // The skill or item name is concatenated with the Jie number before formatting through
            // string 2003046. For example, a name "X" at Jie 2 passes "X2".
            UIManager.SetLabel(RuneName2, StrDictionary.GetClientDictionaryString(2003046, commonItem.Name + vUnit.Jie));
        }
        else
        {
            UIManager.SetLabel(RuneName2, StrDictionary.GetClientDictionaryString(2003046, passiveSkill.Name + vUnit.Jie));
        }
        UIManager.SetLabelColorByQuality(RuneName2, commonItem.Quality);


        if (cRuneJieExp == null)
        {
            //满阶属性
            JieUpPanel.SetActive(false);
            MaxJiePanel.SetActive(true);
            for (int i = 0; i < RuneMaxJie.Length; i++)
            {
                if (passiveSkill == null)
                {
                    bool bShow = i < cRuneAttr.AttrIDListLength && cRuneAttr.GetAttrIDList(i) >= 0;
                    RuneMaxJie[i].gameObject.SetActive(bShow);
                    if (bShow)
                    {
                        string attrDesc = ChatTool.SetTextColor(ColorManager.UITextColor[3], StrDictionary.GetClientDictionaryString(cRuneAttr.GetAttrIDList(i)));
                        string attrValue = ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * (vUnit.Level - 1) + cRuneAttr.GetAttrValueJieIncList(i) * vUnit.Jie, (EPropertyType)cRuneAttr.GetAttrIDList(i)));
                        Transform child = RuneMaxJie[i].Find("Attr");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);

                        }
                        child = RuneMaxJie[i].Find("Value");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue);
                        }
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        RuneMaxJie[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        string attrDesc = ChatTool.SetTextColor(ColorManager.UITextColor[3], passiveSkill.Name);
                        float attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * (vUnit.Level - 1) + cRuneAttr.RuneSkillJieValue * vUnit.Jie) / 10000.0f;
                        Transform child = RuneMaxJie[i].Find("Attr");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                        }
                        child = RuneMaxJie[i].Find("Value");
                        if (child != null)
                        {
                            UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue + "%");
                        }
                    }
                }

            }
            return;
        }
        for (int i = 0; i < RuneJieUp.Length; i++)
        {
            if (passiveSkill == null)
            {
                bool bShow = i < cRuneAttr.AttrIDListLength && cRuneAttr.GetAttrIDList(i) >= 0;
                RuneJieUp[i].gameObject.SetActive(bShow);
                if (bShow)
                {
                    string attrDesc = ChatTool.SetTextColor(ColorManager.UITextColor[3], StrDictionary.GetClientDictionaryString(cRuneAttr.GetAttrIDList(i)));
                    string attrValue = ChatTool.SetTextColor(ColorManager.ItemQualityColor[2], UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * (vUnit.Level - 1) + cRuneAttr.GetAttrValueJieIncList(i) * vUnit.Jie, (EPropertyType)cRuneAttr.GetAttrIDList(i)));
                    Transform child = RuneJieUp[i].Find("Attr");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                    child = RuneJieUp[i].Find("Value");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue);
                    }
                    child = RuneJieUp[i].Find("Next");
                    if (child != null)
                    {
                        attrDesc = UIManager.GetAttrValueStringIncOrDel(cRuneAttr.GetAttrValueList(i) + cRuneAttr.GetAttrValueIncList(i) * (vUnit.Level - 1) + cRuneAttr.GetAttrValueJieIncList(i) * (vUnit.Jie + 1), (EPropertyType)cRuneAttr.GetAttrIDList(i));
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                }
            }
            else
            {
                if (i == 1)
                {
                    RuneJieUp[i].gameObject.SetActive(false);
                }
                else
                {
                    string attrDesc = ChatTool.SetTextColor(ColorManager.UITextColor[3], passiveSkill.Name);
                    float attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * (vUnit.Level - 1) + cRuneAttr.RuneSkillJieValue * vUnit.Jie) / 10000.0f;
                    Transform child = RuneJieUp[i].Find("Attr");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrDesc);
                    }
                    child = RuneJieUp[i].Find("Value");
                    if (child != null)
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue + "%");
                    }
                    child = RuneJieUp[i].Find("Next");
                    if (child != null)
                    {
                        attrValue = (cRuneAttr.RuneSkillBaseValue + cRuneAttr.RuneSkillLevelValue * (vUnit.Level - 1) + cRuneAttr.RuneSkillJieValue * (vUnit.Jie + 1)) / 10000.0f;
                        UIManager.SetLabel(child.GetComponent<UILabel>(), attrValue + "%");
                    }
                }
            }

        }

        // Reuses the item object just given to RuneItemCtrl2, with its count set to the value
        // RuneData returns for this rune id in the bag.
        item.ItemCount = RuneData.GetJieUpRuneListByBag(vUnit.Id);

        // The needed count comes from the current Jie's exp row. This row is non-null here because
        // the null case returned above.
        m_JieUpItemCtrl.SetNeedCount(cRuneJieExp.ItemNum, true, false);
        m_JieUpItemCtrl.ChangeItem(item, m_RuneJieUpBitNum);
        m_JieUpItemCtrl.SetBtnOnClickNoneBtn();

        // The button follows RuneData.CanJieUp for the same target index that OnJieUpBtnClick
        // would send.
        if (m_SpecialType == 0)
        {
            JieUpBtn.isEnabled = RuneData.CanJieUp(CurSelectIndex);
        }
        else if (m_SpecialType == 1)
        {
            JieUpBtn.isEnabled = RuneData.CanJieUp((int)ERuneID.SpecialRune1);
        }
        else if (m_SpecialType == 2)
        {
            JieUpBtn.isEnabled = RuneData.CanJieUp((int)ERuneID.SpecialRune2);
        }
        m_JieUpRedPoint.SetActive(JieUpBtn.isEnabled);

        m_TweenPosJieUp1.enabled = false;
        m_TweenPosJieUp2.enabled = false;
        m_TweenPosJieUp1.tweenFactor = 0f;
        m_TweenPosJieUp2.tweenFactor = 0f;
        m_TweenPosJieUp1.enabled = true;
        m_TweenPosJieUp2.enabled = true;
    }

    private void ShowJieUpPanel()
    {
        if (m_CurRuneUnit != null)
        {
            UIAnimationUtil.AddPopUIAnimation((int)EUIID.RuneSetUI, m_JieUpPanel);
            m_JieUpEffect.SetActive(false);
            InitJieUpPanel(m_CurRuneUnit);
        }
    }

    private void HideJieUpPanel()
    {
        m_JieUpPanel.SetActive(false);
    }


    /// <summary>
    /// Collects a summary of all equipped runes for an attribute tip. Stat runes contribute up to
    /// their first two attribute ids that are 0 or more. Skill runes contribute their skill name
    /// with a percentage. Null entries in the equipped list are skipped.
    /// </summary>
    private void AttrPanelBtnOnClick(GameObject go)
    {

        List<SMDRuneDataUnit> tempList = new List<SMDRuneDataUnit>();

        tempList.AddRange(RuneData.GetAllEquipRune());

        List<string> runeNameList = new List<string>();
        List<string> runeDescStr = new List<string>();
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i] != null)
            {
                FB_RuneAttr uRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(tempList[i].Id);
                FB_RuneLevelExp RuneExp = FB_RuneLevelExpProvider.Instance.GetDataById(tempList[i].Level);

                if (uRuneAttr != null)
                {
                    FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(uRuneAttr.PassiveSkillID);
                    if (passiveSkill == null)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (uRuneAttr.GetAttrIDList(j) >= 0)
                            {
                                runeNameList.Add(FB_StrDictionaryProvider.Instance.GetDataById(uRuneAttr.GetAttrIDList(j)).StrDictionary);
                                // Magic speed values are prefixed with "-" and all other
                                // attributes with "+". The value uses the same base, level and Jie
                                // formula as the detail panels.
                                if (uRuneAttr.GetAttrIDList(j) == (int)EPropertyType.EPT_MagicSpeed)
                                {
                                    runeDescStr.Add("-" + UIManager.GetAttrValueTxt(uRuneAttr.GetAttrValueList(j) + uRuneAttr.GetAttrValueIncList(j) * (tempList[i].Level - 1) + uRuneAttr.GetAttrValueJieIncList(j) * tempList[i].Jie, (EPropertyType)uRuneAttr.GetAttrIDList(j), 0));
                                }
                                else
                                {
                                    runeDescStr.Add("+" + UIManager.GetAttrValueTxt(uRuneAttr.GetAttrValueList(j) + uRuneAttr.GetAttrValueIncList(j) * (tempList[i].Level - 1) + uRuneAttr.GetAttrValueJieIncList(j) * tempList[i].Jie, (EPropertyType)uRuneAttr.GetAttrIDList(j), 0));
                                }

                            }
                        }
                    }
                    else
                    {
                        runeNameList.Add(passiveSkill.Name);
                        float attrValue = (uRuneAttr.RuneSkillBaseValue + uRuneAttr.RuneSkillLevelValue * (tempList[i].Level - 1) + uRuneAttr.RuneSkillJieValue * tempList[i].Jie) / 10000.0f;
                        runeDescStr.Add(attrValue + "%");

                    }
                }
            }

        }

        // The tip opens at a fixed position titled with string 2030154. With no line collected,
        // tip 2030155 is shown instead.
        if (runeNameList.Count > 0)
        {
            Vector3 vecPos = new Vector3(-345, -130, 0);
            Singleton<TipsManager>.Instance.ShowAttrTips(vecPos, runeNameList, runeDescStr, StrDictionary.GetClientDictionaryString(2030154));
        }
        else
        {
            MessageTipManager.ShowTips(2030155);
        }

    }


    #endregion
}
