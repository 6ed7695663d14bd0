/*
 * Drives a panel that lists the player's equipment parts in a scrolling grid and shows the
 * selected part's XiLian attribute rows, lock toggles, power total and costs. It sends lock,
 * XiLian and slot-open requests to the server. OnEnable registers the event handlers and calls
 * Init, which rebuilds the grid through UpdateEquipList and picks one tag. When
 * Event_UpdateXiLianEquip fires, UpdateShowEquip stores the part in nNowEquip and its category in
 * nNowState, then refreshes rows, locks, power, material slots and the money label. Most methods
 * share nNowEquip, nNowState, nLockNum and nQualityType, and nLockNum is recounted from the lock
 * sprites before each cost lookup. Line-effect coroutines are tracked in runningCoroutine so that
 * later calls can stop them.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using LuaInterface;
using Network;
using Shark;
using Games.LogicObj;
using Games;
using System.Text;
using LuaInterface;
using Games.Seven;
using System.Linq;
using Games.GlobeDefine;
using Games.HuoDong;

public class EquipXiLianPanel : ComponentBase
{
    private UIScrollView m_LeftScrollView;
    private UIGrid m_LeftGrid;
    private Transform m_LeftGridTr;
    /// <summary>
    /// Equipped items in the order of the last sort done by UpdateEquipList. After a rebuild this
    /// is the unlock-level ordering, and UpdateShowEquip searches it by component.
    /// </summary>
    private List<CItem> vEquipList = new List<CItem>();

    private UIItemCtrl m_EquipItem;
    private UIItemCtrl m_MustItem;
    private UIItemCtrl m_QualityItem;
    private GameObject m_CancelQualityBtn;
    private GameObject m_AttrInfo;

    private UILabel m_XiLianNum;

    private GameObject m_XiLianEquipTag;

    private GameObject m_NoEquip;
    private GameObject m_MustLock;
    private GameObject m_QualityLock;

    private GameObject m_MoneyLabelInfo;
    private GameObject m_QualityLabelInfo;
    private GameObject m_Attr;
    private GameObject m_NoAttr;
    private GameObject m_AddQualityPanel;

    private UILabel m_PowerLabel;
    private GameObject EquipEffect;
    private GameObject m_PowerSub;
    private GameObject m_PowerAdd;
    private UILabel m_ChangePower;

    /// <summary>
    /// Roots for the single-material and double-material line effects (a chosen flash plus a
    /// lingering delay effect) and for the effect replayed after each refresh.
    /// </summary>
    private GameObject m_singleChosenEffectRoot, m_singleDelayEffectRoot, m_doubleChosenEffectRoot, m_doubleDelayEffectRoot, m_okEffectRoot;
    /// <summary>
    /// The four attribute row objects. OnClickLock parses their names as row indexes, so they are
    /// expected to be named "0" to "3".
    /// </summary>
    private GameObject[] m_attrs;
    private GameObject[] m_attrEffects;

    private GameObject itemRoot01;

    /// <summary>
    /// True until one tag has been auto-selected during a rebuild. The four passes in
    /// UpdateEquipList clear it, so only the first matching tag is selected and scrolled to.
    /// </summary>
    private bool IsUpdateShowEquip = true;

    private const int NoActivityStrId = 9100;
    private const int NoOpenStrId = 9101;
    private const string RedColor = "[FF0A0AFF]";
    private const string WhiteColor = "[FFFFFFFF]";

    /// <summary>
    /// nNowEquip is the selected part's component number. nLockNum is the count of locked rows.
    /// nMaxAttrNum counts rows that are opened or shown as not-yet-open. nQualityType is the XiLian
    /// type sent with the request: -1 unset, 0 none, 1 money, 2 low material, 3 high material.
    /// nNowState is the grid category (1 to 4) of the selected part.
    /// </summary>
    private int nNowEquip = 0, nLockNum = 0, nMaxAttrNum = 0, nQualityType = -1, nNowState;
    /// <summary>
    /// -1 marks that no baseline power exists yet, so the next UpdatePower stores its result
    /// without showing a gain or loss.
    /// </summary>
    private int nOldPower;

    private UIButton m_quailtyItemBtn = null;
    private UILabel m_PrivilegeStateLabel = null;

    private AttributeList m_AttriList;
    /// <summary>
    /// Bit counts for UIItemCtrl.ChangeItem, taken from the item show-type list in Awake and reused
    /// for the equipment slot and the material slots.
    /// </summary>
    private int equipItemBitNum;
    private int usedItemBitNum;
    /// <summary>
    /// Handle of the current line-effect coroutine. It is null when none is running, and it is
    /// stopped by OnDisable, CancelLineEffect and ShowDoubleLineEffect.
    /// </summary>
    private Coroutine runningCoroutine;
    /// <summary>
    /// Set by SrueOpen so that the next Event_PlayXiLianEffect plays only the sound and skips
    /// flashing the row effects. SetXiLianEffect clears it again.
    /// </summary>
    public static bool IsClickKaiQi;
    private bool isFirstEnter;
    /// <summary>
    /// Set while the first single-line effect after entering is playing, which keeps a second
    /// ShowSingleLineEffect from restarting the roots until the first 0.5 s wait ends.
    /// </summary>
    private bool isFirstPlayingSingleChosenEffect;

    /// <summary>
    /// Pairs a function-table id (component + 71) with its UnlockParam, so parts without equipment
    /// can be listed in unlock order.
    /// </summary>
    private class SimFunctionId
    {
        public int Id;
        public int Level;
    }

    /// <summary>
    /// Flags the panel as opened in PlayerDataPool and runs the equipment red-point check once, on
    /// the first open only. It then builds the widget bindings and calls OnEnable.
    /// </summary>
    public override void Awake()
    {
        if (!GameManager.gameManager.PlayerDataPool.XiLianPanelOpen)
        {
            GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
            GameManager.gameManager.PlayerDataPool.XiLianPanelOpen = true;
        }
        isFirstEnter = true;

        equipItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTypeList.EquipXilian_1);
        usedItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowTypeList.EquipXilian_2);
        // InitAttr must run before OnEnable below, because OnEnable indexes m_attrEffects, which
        // InitAttr creates.
        InitAttr();
        m_MustLock.SetActive(false);
        m_CancelQualityBtn.SetActive(false);
        if (itemRoot01 == null)
        {
            // Parent node passed to the NGUITools child helpers when the grid rows are built.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        OnEnable();
    }

    /// <summary>
    /// Resets the row flashes and the auto-select flag, subscribes to panel events, then rebuilds
    /// the grid and the privilege state. Each RegisterEvent here has a matching UnRegisterEvent in
    /// OnDisable, so the two lists must be kept in step.
    /// </summary>
    public override void OnEnable()
    {
        IsUpdateShowEquip = true;
        m_attrEffects[0].SetActive(false);
        m_attrEffects[1].SetActive(false);
        m_attrEffects[2].SetActive(false);
        m_attrEffects[3].SetActive(false);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateXiLianEquip, UpdateShowEquip);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateXiLianList, UpdatEquip);

        CEventManager.Instance.RegisterEvent(EEventType.Event_PlayXiLianEffect, SetXiLianEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_PlayXiLianOpenRightPanelEffect, SetOpenXiLianRightPanelEffect);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PlayOpenXiLianEffect, SetOpenXiLianEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, CancelLineEffect);
        CEventManager.Instance.RegisterEvent(EEventType.Event_XiLianRedPoint, UpdateXiLianTagRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SwitchEquipPanelSelect, SwitchRightTabs);
        // Makes the first UpdatePower after enabling record a baseline instead of showing a change
        // from the previous session.
        nOldPower = -1;
        Init();
        CheckPrivilege();
    }

    /// <summary>
    /// Handles a tab switch in the equipment panel by hiding the replayed effect, all row flashes
    /// and every tag's close effect, while the selection stays as it is.
    /// </summary>
    void SwitchRightTabs()
    {
        m_okEffectRoot.SetActive(false);
        for (int i = 0; i < m_attrEffects.Length; i++)
        {
            m_attrEffects[i].SetActive(false);
        }
        for (int i = 0; i < m_LeftGrid.GetChildList().Count; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[i].gameObject);
            if (tag != null)
                tag.SetCloseEffect();
        }
    }

    /// <summary>
    /// Runs OnDisable as well so that handlers and any running coroutine are released when the
    /// panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        OnDisable();
    }

    /// <summary>
    /// Stops the active line effect and hides its chosen roots, drops the event handlers, and
    /// clears the remembered selection. Because CurXiLianStrengthenEquip becomes -1, IsSelectTag
    /// accepts any part on the next rebuild, so the first listed tag gets selected.
    /// </summary>
    public override void OnDisable()
    {
        m_okEffectRoot.SetActive(false);
        if (runningCoroutine != null)
        {
            StartCoroutineManager.inst.StopCoroutine(runningCoroutine);
            m_singleChosenEffectRoot.SetActive(false);
            m_doubleChosenEffectRoot.SetActive(false);
            runningCoroutine = null;
        }
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateXiLianEquip, UpdateShowEquip);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateXiLianList, UpdatEquip);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PlayXiLianEffect, SetXiLianEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PlayXiLianOpenRightPanelEffect, SetOpenXiLianRightPanelEffect);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PlayOpenXiLianEffect, SetOpenXiLianEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, CancelLineEffect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_XiLianRedPoint, UpdateXiLianTagRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SwitchEquipPanelSelect, SwitchRightTabs);
        GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip = -1;
        SetAllEquipNoSelect();

    }

    void HideSrarEffect()
    {
        for (int i = 0; i < m_attrEffects.Length; i++)
        {
            m_attrEffects[i].SetActive(false);
        }
    }

    /// <summary>
    /// Puts every tag in the grid into its unselected look. The tag component is added by
    /// CheckAndAddComp if missing.
    /// </summary>
    void SetAllEquipNoSelect()
    {
        for (int i = 0; i < m_LeftGridTr.childCount; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGridTr.GetChild(i).gameObject);
            if (tag != null)
                tag.SetUnActive();
        }
    }

    /// <summary>
    /// Binds fields to fixed slots of the AttributeList lists. The index-to-widget mapping below
    /// must match the prefab, because a shifted index silently binds the wrong object.
    /// </summary>
    void InitAttr()
    {
        m_AttriList = GetAttrList();

        m_LeftScrollView = m_AttriList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_LeftGrid = m_AttriList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_LeftGridTr = m_LeftGrid.transform;
        m_EquipItem = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[2]);
        m_MustItem = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[3]);
        m_QualityItem = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[4]);
        m_AddQualityPanel = m_AttriList.m_lstGameObj[5];
        m_XiLianEquipTag = m_AttriList.m_lstGameObj[6];
        m_AttrInfo = m_AttriList.m_lstGameObj[8];
        m_NoEquip = m_AttriList.m_lstGameObj[9];
        m_MustLock = m_AttriList.m_lstGameObj[10];
        m_QualityLock = m_AttriList.m_lstGameObj[11];
        m_MoneyLabelInfo = m_AttriList.m_lstGameObj[12];
        m_QualityLabelInfo = m_AttriList.m_lstGameObj[13];
        m_Attr = m_AttriList.m_lstGameObj[14];
        m_NoAttr = m_AttriList.m_lstGameObj[15];
        m_CancelQualityBtn = m_AttriList.m_lstGameObj[16];
        EquipEffect = m_AttriList.m_lstGameObj[17];
        m_PowerAdd = m_AttriList.m_lstGameObj[18];
        m_PowerSub = m_AttriList.m_lstGameObj[19];

        m_attrs = new GameObject[4] { m_AttriList.m_lstGameObj[20], m_AttriList.m_lstGameObj[21], m_AttriList.m_lstGameObj[22], m_AttriList.m_lstGameObj[23] };
        // Each attribute row has a child named EffectRoot. The same change effect is created under
        // all four, in group "shuxing", and toggled later to flash a row.
        m_attrEffects = new GameObject[4] { m_attrs[0].transform.Find("EffectRoot").gameObject, m_attrs[1].transform.Find("EffectRoot").gameObject, m_attrs[2].transform.Find("EffectRoot").gameObject, m_attrs[3].transform.Find("EffectRoot").gameObject };
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxinggaibian_01", m_attrEffects[0], 0, "shuxing");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxinggaibian_01", m_attrEffects[1], 0, "shuxing");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxinggaibian_01", m_attrEffects[2], 0, "shuxing");
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxinggaibian_01", m_attrEffects[3], 0, "shuxing");


        NGUITools.AddChild(m_AttriList.m_lstGameObj[24], m_AttriList.m_lstGameObj[7]);
        m_singleChosenEffectRoot = m_AttriList.m_lstGameObj[25];
        m_singleChosenEffectRoot.SetActive(false);

        m_singleDelayEffectRoot = m_AttriList.m_lstGameObj[33];
        NGUITools.AddChild(m_singleDelayEffectRoot, m_AttriList.m_lstGameObj[28]);

        NGUITools.AddChild(m_singleChosenEffectRoot, m_AttriList.m_lstGameObj[29]);


        m_doubleChosenEffectRoot = m_AttriList.m_lstGameObj[26];
        m_doubleDelayEffectRoot = m_AttriList.m_lstGameObj[34];
        NGUITools.AddChild(m_doubleDelayEffectRoot, m_AttriList.m_lstGameObj[30]);
        NGUITools.AddChild(m_doubleChosenEffectRoot, m_AttriList.m_lstGameObj[31]);



        m_okEffectRoot = m_AttriList.m_lstGameObj[27];
        // CancelLineEffect needs the item controls and all four line-effect roots, which are
        // assigned above. Moving this call earlier would dereference unassigned fields.
        CancelLineEffect();
        NGUITools.AddChild(m_okEffectRoot, m_AttriList.m_lstGameObj[32]);
        m_okEffectRoot.SetActive(false);

        m_PowerLabel = m_AttriList.m_lstLabel[0];
        m_ChangePower = m_AttriList.m_lstLabel[1];
        m_XiLianNum = m_AttriList.m_lstLabel[2];
        m_PrivilegeStateLabel = m_AttriList.m_lstLabel[3];

        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(ChangeMoneyQualityItem));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(CancelQualityItem));
        m_quailtyItemBtn = m_AttriList.m_lstUIButton[2];
        // The listener list is cleared before adding, because ShowSingleLineEffect and
        // ShowDoubleLineEffect later clear and rebind this same button.
        m_quailtyItemBtn.onClick.Clear();
        m_quailtyItemBtn.onClick.Add(new EventDelegate(AddQualityItem));
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(CloseQualityPanel));
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickXiLian));
        m_AttriList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClickLowQualityItem));
        m_AttriList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClickLowQualityItem));
        m_AttriList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnClickHighQualityItem));
        m_AttriList.m_lstUIButton[9].onClick.Add(new EventDelegate(OpenXiLianAttr));
        m_AttriList.m_lstUIButton[10].onClick.Add(new EventDelegate(OpenXiLianAttr));
        m_AttriList.m_lstUIButton[11].onClick.Add(new EventDelegate(OpenXiLianAttr));
        m_AttriList.m_lstUIButton[12].onClick.Add(new EventDelegate(OpenXiLianAttr));
        // Buttons 13 to 16 toggle the lock on attribute rows 0 to 3. Each passes its row object so
        // that OnClickLock can read the row index from the object name.
        m_AttriList.m_lstUIButton[13].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickLock(m_attrs[0]);
        }));
        m_AttriList.m_lstUIButton[14].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickLock(m_attrs[1]);
        }));
        m_AttriList.m_lstUIButton[15].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickLock(m_attrs[2]);
        }));
        m_AttriList.m_lstUIButton[16].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickLock(m_attrs[3]);
        }));

        // A click on the filled material slot opens its tooltip. ShowSingleLineEffect clears this
        // listener when the slot is emptied, and ShowDoubleLineEffect sets it again.
        UIEventListener.Get(m_QualityItem.gameObject).onClick = OnClickQualityItem;

        m_AttriList.m_lstUIButton[17].onClick.Add(new EventDelegate(OnClickPrivilege));
    }

    /// <summary>
    /// Forgets any material choice and rebuilds the grid. A tag is selected again if
    /// IsUpdateShowEquip is still set.
    /// </summary>
    void Init()
    {
        nQualityType = -1;
        UpdateEquipList();
    }

    /// <summary>
    /// Re-initialises the tag whose item sits at component Compoint with its current data and
    /// selects it, then refreshes the remaining-count label. Tags without an item are skipped.
    /// </summary>
    void UpdatEquip(int Compoint)
    {
        for (int i = 0; i < m_LeftGrid.GetChildList().Count; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[i].gameObject);
            if (tag != null && tag.vEquipItem != null)
            {
                if (Compoint == GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(tag.vEquipItem.ItemGuid))
                {
                    tag.Init(tag.vEquipItem, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(tag.vEquipItem.ItemGuid), tag.nStarNum, tag.nIndex);
                    tag.SelectEquip();
                }
            }
        }
        UpdateXiLianNum();
    }
    /// <summary>
    /// Scrolls to the tag at component Compoint and plays its open effect. Tags without an item are
    /// ignored.
    /// </summary>
    void SetOpenXiLianEffect(int Compoint)
    {
        for (int i = 0; i < m_LeftGrid.GetChildList().Count; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[i].gameObject);
            if (tag != null && tag.vEquipItem != null)
            {
                if (Compoint == GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(tag.vEquipItem.ItemGuid))
                {
                    delayAutoMove(tag);
                    tag.SetOpenEffect();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the left grid in four passes, with nIndex running across all of them so rows get
    /// consecutive positions. Pass 1 lists equipped parts whose component bit is set in
    /// EMDI_EquipReCastOpenUIButton (state 1). Pass 2 lists equipped, unflagged parts with
    /// UnlockParam below the player level (state 3). Pass 3 lists the unflagged ones at or above
    /// it, in unlock order (state 2). Pass 4 adds an empty tag for each part with no equipment
    /// (state 4).
    /// </summary>
    private void UpdateEquipList()
    {
        vEquipList = GetOnEquipList();
        NGUITools.HideChildren(m_LeftGrid, itemRoot01, 0);
        int nIndex = 0;

        for (int i = 0; i < vEquipList.Count; i++)
        {
            int nComPonent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipList[i].ItemGuid);
            // Only components below WEAPON are listed. Every pass applies this same bound.
            if (nComPonent < (int)EEquipPartType.WEAPON)
            {
                if (BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipReCastOpenUIButton), nComPonent))
                {
                    // Rows are fetched through NGUITools.GetChild with the shared root and the
                    // m_XiLianEquipTag template, and they are initialised in place.
                    GameObject item = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot01, m_XiLianEquipTag);
                    XiLianEquipTag equipXiLianTag = CheckAndAddComp<XiLianEquipTag>(item);
                    equipXiLianTag.Init(vEquipList[i], nComPonent, vEquipList[i].StartCount, nIndex);
                    // IsSelectTag accepts the remembered part, or any part when none is
                    // remembered. Because IsUpdateShowEquip is cleared at the first match, only
                    // the first match in row order is selected, and nNowState records which pass
                    // it came from.
                    if (IsUpdateShowEquip && IsSelectTag(nComPonent))
                    {
                        nNowState = 1;
                        IsUpdateShowEquip = false;
                        equipXiLianTag.SelectEquip();
                        delayAutoMove(equipXiLianTag);
                    }

                    nIndex++;
                }
            }
        }



        for (int i = 0; i < vEquipList.Count; i++)
        {
            int nComPonent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipList[i].ItemGuid);
            if (nComPonent < (int)EEquipPartType.WEAPON)
            {
                // Function-table ids are the component number plus 71. A missing row ends the
                // whole rebuild here, so the later passes, Reposition and UpdateXiLianNum do not
                // run.
                FB_FunctionBase fb = FB_FunctionBaseProvider.Instance.GetDataById(nComPonent + 71);
                if (fb == null)
                {
                    return;
                }
                // True when the part's UnlockParam is at or above the player level. For example,
                // UnlockParam 40 at level 35 is true, so the part goes to pass 3; at level 45 it
                // is false, so it goes to pass 2.
                bool bWhichEquiplock = fb.UnlockParam >= GameManager.gameManager.PlayerDataPool.AttrData.Level;
                bool bSpeical = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipReCastOpenUIButton), nComPonent);
                if (bWhichEquiplock == false && bSpeical == false)
                {
                    GameObject item = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot01, m_XiLianEquipTag);
                    XiLianEquipTag equipXiLianTag = CheckAndAddComp<XiLianEquipTag>(item);
                    equipXiLianTag.Init(vEquipList[i], nComPonent, vEquipList[i].StartCount, nIndex);
                    if (IsUpdateShowEquip && IsSelectTag(nComPonent))
                    {
                        nNowState = 3;
                        IsUpdateShowEquip = false;
                        equipXiLianTag.SelectEquip();
                        delayAutoMove(equipXiLianTag);
                    }
                    nIndex++;
                }
            }
        }

        // Re-sorts the same equipped items by UnlockParam. Pass 4 also uses this list to tell
        // which parts already have an item.
        vEquipList = GetTwoOnEquipList();
        for (int i = 0; i < vEquipList.Count; i++)
        {
            int nComPonent = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipList[i].ItemGuid);
            if (nComPonent < (int)EEquipPartType.WEAPON)
            {
                FB_FunctionBase fb = FB_FunctionBaseProvider.Instance.GetDataById(nComPonent + 71);
                if (fb == null)
                {
                    return;
                }
                bool bWhichEquiplock = fb.UnlockParam >= GameManager.gameManager.PlayerDataPool.AttrData.Level;
                bool bSpeical = BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipReCastOpenUIButton), nComPonent);
                if (bWhichEquiplock == true && bSpeical == false)
                {
                    GameObject item = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot01, m_XiLianEquipTag);
                    XiLianEquipTag equipXiLianTag = CheckAndAddComp<XiLianEquipTag>(item);
                    equipXiLianTag.Init(vEquipList[i], nComPonent, vEquipList[i].StartCount, nIndex);
                    if (IsUpdateShowEquip && IsSelectTag(nComPonent))
                    {
                        nNowState = 2;
                        IsUpdateShowEquip = false;
                        equipXiLianTag.SelectEquip();
                        delayAutoMove(equipXiLianTag);
                    }
                    nIndex++;
                }
            }
        }

        // Collects a table row for every part from HEAD up to WEAPON. Parts without a row are left
        // out of pass 4.
        List<SimFunctionId> simList = new List<SimFunctionId>();
        for (int i = (int)EEquipPartType.HEAD; i < (int)EEquipPartType.WEAPON; i++)
        {
            FB_FunctionBase fb = FB_FunctionBaseProvider.Instance.GetDataById(i + 71);
            if (fb != null)
            {
                SimFunctionId simFun = new SimFunctionId();
                simFun.Id = i + 71;
                simFun.Level = fb.UnlockParam;
                simList.Add(simFun);
            }
        }
        simList.Sort(SortByLevel);
        for (int i = 0; i < simList.Count; i++)
        {
            int j = 0;
            for (; j < vEquipList.Count; j++)
            {
                // A part counts as equipped when any item's component equals the row id minus 71.
                // When the inner loop runs to the end, no item matched and the empty tag is added.
                if (GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipList[j].ItemGuid) == simList[i].Id - 71)
                {
                    break;
                }
            }
            if (j == vEquipList.Count)
            {
                GameObject item = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot01, m_XiLianEquipTag);
                XiLianEquipTag equipXiLianTag = CheckAndAddComp<XiLianEquipTag>(item);
                // A null item with star count 0 makes this an empty placeholder tag for an
                // unequipped part.
                equipXiLianTag.Init(null, simList[i].Id - 71, 0, nIndex);
                if (IsUpdateShowEquip && IsSelectTag(simList[i].Id - 71))
                {
                    nNowState = 4;
                    IsUpdateShowEquip = false;
                    equipXiLianTag.SelectEquip();
                    delayAutoMove(equipXiLianTag);
                }
                nIndex++;
            }
        }

        m_LeftGrid.Reposition();
        UpdateXiLianNum();
    }

    /// <summary>
    /// Sorts by unlock level ascending and breaks ties by id. For example, (Id 72, Level 30), (Id
    /// 73, Level 20) and (Id 71, Level 30) sort to 73, 71, 72.
    /// </summary>
    private int SortByLevel(SimFunctionId x, SimFunctionId y)
    {
        if (x.Level != y.Level)
        {
            return x.Level - y.Level;
        }
        return x.Id - y.Id;
    }


    /// <summary>
    /// Shows the selected part. Any nState other than -1 is a new selection: it resets the power
    /// baseline, stores the state, and clears the material choice without its sound. A call with
    /// the default -1 is a refresh of the same part: it replays the replayed effect and raises the
    /// must-item lock. Next it fills either the attribute view (state 1) or the empty view,
    /// highlights the matching tag, and recomputes the cost slots, money label and count.
    /// </summary>
    void UpdateShowEquip(int nComPonent, int nState = -1)
    {
        if (nState != -1)
        {
            nOldPower = -1;
            nNowState = nState;
            m_MustLock.SetActive(false);
            // Makes the CancelQualityItem call below skip its click sound. CancelQualityItem sets
            // the flag back to true.
            isPlaySound = false;
            CancelQualityItem();
            m_okEffectRoot.SetActive(false);
        }
        else
        {
            // Turning the effect off before on restarts it even when it is already showing.
            m_okEffectRoot.SetActive(false);
            m_okEffectRoot.SetActive(true);
            m_MustLock.SetActive(true);
        }
        m_AddQualityPanel.SetActive(false);

        nNowEquip = nComPonent;


        m_NoEquip.SetActive(true);
        // If no equipped item has this component (for example a state 4 part), the blank CItem is
        // what gets used.
        CItem equip = new CItem();
        for (int i = 0; i < vEquipList.Count; i++)
        {
            if (nNowEquip == GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vEquipList[i].ItemGuid))
            {
                // No break, so if two items shared a component the last one in vEquipList would
                // win.
                equip = vEquipList[i];
            }
        }
        if (nNowState == 1)
        {
            m_NoAttr.SetActive(false);
            m_Attr.SetActive(true);
            m_EquipItem.ChangeItem(equip, equipItemBitNum);
            m_EquipItem.SetBtnOnClickNoneBtn();
            m_NoEquip.SetActive(false);
            m_MoneyLabelInfo.SetActive(true);
            m_QualityLabelInfo.SetActive(false);
            UpdateAttrInfo();
            UpdateLockInfo();
        }
        else
        {
            m_QualityLabelInfo.SetActive(false);
            m_MoneyLabelInfo.SetActive(false);
            m_Attr.SetActive(false);
            m_NoAttr.SetActive(true);
            nQualityType = -1;
            EffectManager.Instance.RemoveByGroupName("BG_UI_xilian_NEW_03");
            // State 3 keeps the empty string, so the placeholder label is blank for it.
            string name = "";
            if (nNowState == 2)
            {
                name = StrDictionary.GetClientDictionaryString(9122);
            }
            else if (nNowState == 4)
            {
                name = StrDictionary.GetClientDictionaryString(9121);
            }
            m_NoAttr.transform.Find("Label").GetComponent<UILabel>().text = name;
        }

        for (int i = 0; i < m_LeftGridTr.childCount; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGridTr.GetChild(i).gameObject);
            if (tag != null)
                tag.SetUnActive();
        }
        // For states 1 and 4 the tag of the selected part is highlighted. For states 2 and 3 the
        // first grid row is highlighted instead, and an empty grid clears every slot through
        // CancelAllInfo.
        if (nNowState == 1 || nNowState == 4)
        {
            for (int i = 0; i < m_LeftGridTr.childCount; i++)
            {
                XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGridTr.GetChild(i).gameObject);
                if (tag != null && nNowEquip == tag.EquipPoint)
                {
                    tag.SetActive();
                    delayAutoMove(tag);
                }
            }
        }
        else
        {
            if (m_LeftGridTr.childCount > 0)
            {
                CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[0].gameObject).SetActive();
                delayAutoMove(CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[0].gameObject));
            }
            else
            {
                CancelAllInfo();
            }
        }

        // Re-applies the current material choice. nQualityType was set to -1 above for any state
        // other than 1, so in that case no material item is picked.
        UpdateQualityItem(nQualityType);
        UpdateMustItem();
        UpdateMoneyLabel();
        UpdateXiLianNum();
        HideSrarEffect();
    }

    /// <summary>
    /// Reads the lock bits stored for this part under EMDI_ReCastFiristID + nNowEquip and mirrors
    /// them onto the row lock sprites, counting them into nLockNum. For example, a value of 5
    /// (binary 101) locks rows 0 and 2, giving nLockNum 2. Clear bits only hide the sprite, so the
    /// LockInfo toggle is left for UpdateLockList to set.
    /// </summary>
    void UpdateLockInfo()
    {
        nLockNum = 0;
        int nLock = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ReCastFiristID + nNowEquip);

        for (int i = 0; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (BitOperator.GetBitFlag(nLock, i))
            {
                m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.SetActive(true);
                m_AttrInfo.transform.Find(i + "/Active/LockInfo").gameObject.SetActive(true);
                nLockNum++;
            }
            else
            {
                m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.SetActive(false);
            }
        }

        UpdateLockList();
    }

    /// <summary>
    /// Fills the attribute rows from EquipXiLianAttrAndValue, a flat list with stride
    /// EquipReCastLength.END in which a part's entries start at its component number. For example,
    /// with stride 12 and component 3, indexes 3, 15 and 27 feed rows 0, 1 and 2.
    /// </summary>
    void UpdateAttrInfo()
    {
        List<long> nValue = GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue;
        nMaxAttrNum = 0;
        for (int i = nNowEquip; i < nValue.Count; i += (int)EquipReCastLength.END)
        {
            GameObject go = m_AttrInfo.transform.Find((i / (int)EquipReCastLength.END).ToString()).gameObject;
            if (go == null)
                continue;
            // A row that cannot be shown yet gets the open button and a label built from its
            // 1-based row number. It is not counted in nMaxAttrNum.
            if (nValue[i] == (int)EAttrShowState.CantShow)
            {
                go.transform.Find("Active").gameObject.SetActive(false);
                go.transform.Find("UnActive").gameObject.SetActive(true);
                GameObject unActive = go.transform.Find("UnActive").gameObject;
                unActive.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(NoActivityStrId,(i / (int)EquipReCastLength.END + 1).ToString());
                unActive.transform.Find("OpenBtn").gameObject.SetActive(true);
                continue;
            }
            // A row that is shown as not open counts toward nMaxAttrNum but gets no open button.
            if (nValue[i] == (int)EAttrShowState.LockShow)
            {
                nMaxAttrNum++;
                go.transform.Find("Active").gameObject.SetActive(false);
                go.transform.Find("UnActive").gameObject.SetActive(true);
                GameObject unActive = go.transform.Find("UnActive").gameObject;
                unActive.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(NoOpenStrId);
                unActive.transform.Find("OpenBtn").gameObject.SetActive(false);
                continue;
            }
            // An opened row packs three fields into one number. For example, 1230045 gives
            // attribute id 1230045/10%10000 = 3004, shown value 1230045/100000 = 12 and quality
            // 1230045%10 = 5.
            int value = (int)(nValue[i] / 10 % 10000);
            int nValueInfo = (int)(nValue[i] / 100000);
            int WhichQuality = (int)(nValue[i] % 10);
            nMaxAttrNum++;
            go.transform.Find("Active").gameObject.SetActive(true);
            go.transform.Find("UnActive").gameObject.SetActive(false);
            GameObject attrEffectList = go.transform.Find("Active/AttrInfo").gameObject;
            GameObject lockEffect = go.transform.Find("Active/LockInfo").gameObject;

            // The attribute id serves as the key of the string row, the extra-attribute row and
            // the property type. A missing table row leaves this row's labels unchanged.
            FB_StrDictionary AttrNameBase = FB_StrDictionaryProvider.Instance.GetDataById(value);
            FB_EquipSource AttrNumBase = FB_EquipSourceProvider.Instance.GetDataById((int)EquipSource.XILIAN);
            FB_EquipExtraAttr equipExtr = FB_EquipExtraAttrProvider.Instance.GetDataById(value);
            if (AttrNameBase == null || AttrNumBase == null || equipExtr == null)
                continue;
            FB_EquipSlotAttr AttrsQualityBase = FB_EquipSlotAttrProvider.Instance.GetDataById(AttrNumBase.Low);
            FB_EquipSlotAttr AttrsQualityBase1 = FB_EquipSlotAttrProvider.Instance.GetDataById(AttrNumBase.High);
            if (AttrsQualityBase == null || AttrsQualityBase1 == null)
            {
                continue;
            }
            // Range ends are Rate × Low (or High) × the first extra-attr value / 10000, in integer
            // arithmetic. For example, Rate 5000, Low 2 and attr 300 give 5000×2×300/10000 = 300.
            int AttrLowNum = AttrsQualityBase.Rate * AttrNumBase.Low * equipExtr.GetAttrList(0) / 10000;
            int AttrHihgNum = AttrsQualityBase1.Rate * AttrNumBase.High * equipExtr.GetAttrList(0) / 10000;
            SetAttrInfo(attrEffectList, AttrNameBase.StrDictionary, UIManager.GetAttrValueTxt(nValueInfo, (EPropertyType)value), Utils.GetFellowNameColor(WhichQuality), UIManager.GetAttrValueTxt(AttrLowNum, (EPropertyType)value), UIManager.GetAttrValueTxt(AttrHihgNum, (EPropertyType)value));
        }
        UpdatePower();
    }

    /// <summary>
    /// Sums a power contribution for each entry of the selected part: the Ratio looked up by
    /// entry%1000/10, times the whole entry value / 100000. It then shows the total and the change
    /// since the last call. For example, with nOldPower 120 and a sum of 150.7, the label shows 151
    /// (Convert rounds), the gain shows 30 (cast truncates), and 150 is stored.
    /// </summary>
    void UpdatePower()
    {
        float NewPower = 0;
        for (int i = nNowEquip; i < GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue.Count; i += (int)EquipReCastLength.END)
        {
            FB_AttrPowerBase fb_attrpower = FB_AttrPowerBaseProvider.Instance.GetDataById
                ((int)(GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue[i] % 1000 / 10));
            if (fb_attrpower != null)
            {
                NewPower += fb_attrpower.Ratio * GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue[i] / 100000f;
            }
        }
        m_PowerLabel.text = Convert.ToInt32(NewPower).ToString();
        // The first call after a reset only records the baseline and hides both arrows.
        if (nOldPower == -1)
        {
            nOldPower = Convert.ToInt32(NewPower);
            m_PowerSub.SetActive(false);
            m_PowerAdd.SetActive(false);
            m_ChangePower.text = "";
            return;
        }
        if (nOldPower == NewPower)
        {
            m_PowerSub.SetActive(false);
            m_PowerAdd.SetActive(false);
            m_ChangePower.text = "";
            nOldPower = (int)NewPower;
            return;
        }
        if (nOldPower > NewPower)
        {
            m_PowerSub.SetActive(true);
            m_PowerAdd.SetActive(false);
            m_ChangePower.text = ((int)(nOldPower - NewPower)).ToString();
            nOldPower = (int)NewPower;
            return;
        }
        if (nOldPower < NewPower)
        {
            m_PowerSub.SetActive(false);
            m_PowerAdd.SetActive(true);
            m_ChangePower.text = ((int)(NewPower - nOldPower)).ToString();
            nOldPower = (int)NewPower;
            return;
        }
    }

    /// <summary>
    /// EMDI_ReCastRefreshTime stores a day stamp times 100 plus a count. For example, 1234502 gives
    /// stamp 12345 and count 2. A stamp that is not the current refresh day shows the full
    /// allowance. Otherwise the count is shown, in red when it is 0. The allowance shown is 5 with
    /// the XiLian privilege bought and 3 without it.
    /// </summary>
    void UpdateXiLianNum()
    {
        int zeroTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ReCastRefreshTime);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(zeroTime / 100, ERefreshType.Day);
        if (Utils.IsTeQuanBought(EPrivilegeTagType.XiLian))
        {
            if (zeroTime / 100 != refreshTime)
            {

                    m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[5FFFB9]5/5";

            }
            else if (zeroTime % 100 == 0)
            {
                m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[FF5D6B]0/5";
            }
            else
            {
                m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[5FFFB9]" + zeroTime % 100 + "/5";
            }

        }
        else
        {
            if (zeroTime / 100 != refreshTime)
            {

                m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[5FFFB9]3/3";

            }
            else if (zeroTime % 100 == 0)
            {
                m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[FF5D6B]0/3";
            }
            else
            {
                m_XiLianNum.text = StrDictionary.GetClientDictionaryString(9125) + "[5FFFB9]" + zeroTime % 100 + "/3";
            }
        }
    }

    /// <summary>
    /// Recounts the locked rows from the lock sprites, then uses that count as the recast-table id
    /// for the must item. For example, 2 locked rows read row 2. Only state 1 shows the item, with
    /// owned/needed in red when short (own 3, need 5 gives "[FF0A0AFF]3/5"). Other states clear the
    /// slots, and a missing row leaves everything unchanged.
    /// </summary>
    void UpdateMustItem()
    {
        nLockNum = 0;
        for (int i = (int)EAttrActiveAndLock.FIRST; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.activeSelf)
            {
                nLockNum++;
            }
        }
        FB_EquipRecast ReCast = FB_EquipRecastProvider.Instance.GetDataById(nLockNum);
        if (ReCast == null)
        {
            return;
        }
        if (nNowState != 1)
        {
            CancelLineEffect();
            return;
        }
        else
        {
            CItem item = new CItem();
            item.ItemId = ReCast.MustItemId;
            m_MustItem.ChangeItem(item, usedItemBitNum);
            m_MustItem.SetBtnOnClickNoneBtn();
            int OwnNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ReCast.MustItemId);
            UILabel label = m_MustItem.m_ItemCount;
            label.gameObject.SetActive(true);
            m_MustLock.SetActive(false);
            // The builder is pooled, so it is recycled only after ToString has copied the text out
            // of it.
            StringBuilder sb = MyStrBuilder.Get();
            if (OwnNum < ReCast.MustItemNum)
            {
                sb.Append(RedColor);
            }
            else
            {
                sb.Append(WhiteColor);
            }
            sb.Append(OwnNum);
            sb.Append("/");
            sb.Append(ReCast.MustItemNum);
            string str = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(label, str);
        }
    }


    /// <summary>
    /// Opens the material picker and fills its two slots with the high and low materials for the
    /// current nLockNum, each showing the owned count and the count needed. If the recast row is
    /// missing, the picker still opens but stays unfilled.
    /// </summary>
    public void AddQualityItem()
    {
        m_AddQualityPanel.SetActive(true);
        FB_EquipRecast ReCast = FB_EquipRecastProvider.Instance.GetDataById(nLockNum);
        if (ReCast == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_AddLowQuality);

        UIItemCtrl HighQualityItem = CheckAndAddComp<UIItemCtrl>(m_AddQualityPanel.transform.Find("2/ItemCtrl").gameObject);
        UIItemCtrl LowQualityItem = CheckAndAddComp<UIItemCtrl>(m_AddQualityPanel.transform.Find("1/ItemCtrl").gameObject);
        CItem HighQualityItemData = new CItem();
        HighQualityItemData.ItemId = ReCast.HighItemId;
        HighQualityItemData.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ReCast.HighItemId);
        HighQualityItemData.ItemUseCount = ReCast.HighItemNum;
        HighQualityItem.ChangeItem(HighQualityItemData);
        HighQualityItem.SetBtnOnClickNoneBtn();

        CItem LowQualityItemData = new CItem();
        LowQualityItemData.ItemId = ReCast.LowItemId;
        LowQualityItemData.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ReCast.LowItemId);
        LowQualityItemData.ItemUseCount = ReCast.LowItemNum;
        LowQualityItem.ChangeItem(LowQualityItemData);
        LowQualityItem.SetBtnOnClickNoneBtn();

        // Items found in the common-item table also get a text label and a plain owned-count
        // label.
        if (FB_CommonItemProvider.Instance.GetDataById(ReCast.HighItemId) != null)
        {
            GameObject highItemLock = HighQualityItem.transform.Find("ItemLabel").gameObject;
            highItemLock.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(9106);
            if (!highItemLock.activeSelf)
                highItemLock.SetActive(true);
            HighQualityItem.transform.Find("ItemNum").gameObject.GetComponent<UILabel>().text =
                GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(HighQualityItemData.ItemId).ToString();
        }
        if (FB_CommonItemProvider.Instance.GetDataById(ReCast.LowItemId) != null)
        {
            GameObject lowItemLock = LowQualityItem.transform.Find("ItemLabel").gameObject;
            lowItemLock.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(9105);
            if (!lowItemLock.activeSelf)
                lowItemLock.SetActive(true);
            LowQualityItem.transform.Find("ItemNum").gameObject.GetComponent<UILabel>().text =
                GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(LowQualityItemData.ItemId).ToString();
        }
    }


    /// <summary>
    /// Opens the item tip for the chosen material, the high item for type 3 and the low item for
    /// type 2. Other types do nothing beyond the sound.
    /// </summary>
    public void OnClickQualityItem(GameObject go)
    {
        FB_EquipRecast ReCast = FB_EquipRecastProvider.Instance.GetDataById(nLockNum);
        if (ReCast == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_AddLowQuality);

        CItem item = new CItem();
        if (nQualityType == 3)
        {
            item.ItemId = ReCast.HighItemId;
        }
        else if (nQualityType == 2)
        {
            item.ItemId = ReCast.LowItemId;
        }
        else
        {
            return;
        }
        // The tip is placed beside the panel, on the side nearer the screen centre. For example,
        // with the panel at x = 200 in UIRoot space and a widget width 100, x becomes 200 − (50 +
        // 5) = 145 and bRight is false.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
        bool bRight = true;
        int space = 5;  //间距

        UIWidget btnWidget = go.GetComponent<UIWidget>();

        if (pos.x > 0)
        {
            pos.x -= (btnWidget.width / 2 + space);

            bRight = false;
        }
        else
        {
            pos.x += (btnWidget.width / 2 + space);
        }

        pos.y += btnWidget.height / 2;

        Singleton<TipsManager>.Instance.ShowCommonItemTips(item, bRight, pos);

        m_AddQualityPanel.SetActive(false);
    }
    public void CloseQualityPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.CloseButton);

        m_AddQualityPanel.SetActive(false);
    }
    public void OnClickHighQualityItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_AddLowQuality);
        UpdateQualityItem(3);
    }
    public void OnClickLowQualityItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_AddLowQuality);
        UpdateQualityItem(2);
    }
    /// <summary>
    /// Recounts the locks, stores the choice and looks up the material for it in the recast row. In
    /// state 1, a valid item fills the slot through the double-line effect and switches the label
    /// to the material text. If no item matches, the slot is emptied through the single-line
    /// effect. Outside state 1 all slots are cleared. A missing row returns after only the picker
    /// has been closed and the choice stored.
    /// </summary>
    public void UpdateQualityItem(int QualityType)
    {
        m_AddQualityPanel.SetActive(false);
        nLockNum = 0;
        nQualityType = QualityType;
        for (int i = (int)EAttrActiveAndLock.FIRST; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.activeSelf)
            {
                nLockNum++;
            }
        }
        FB_EquipRecast ReCast = FB_EquipRecastProvider.Instance.GetDataById(nLockNum);
        int itemid = 0, itemNum = 0;
        if (ReCast == null)
        {
            return;
        }
        if (QualityType == (int)ERecastType.Low)
        {
            itemid = ReCast.LowItemId; itemNum = ReCast.LowItemNum;
        }
        else if (QualityType == (int)ERecastType.High)
        {
            itemid = ReCast.HighItemId; itemNum = ReCast.HighItemNum;
        }
        if (nNowState != 1)
        {
            CancelLineEffect();
            return;
        }
        else
        {
            if (itemid != 0)
            {
                CItem item = new CItem();
                item.ItemId = itemid;
                int ItemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemid);
                item.ItemCount = ItemNum;
                m_QualityItem.m_ItemCount.gameObject.SetActive(true);
                // The handle is kept so that OnDisable, CancelLineEffect or the next
                // ShowDoubleLineEffect can stop this effect.
                runningCoroutine = StartCoroutineManager.inst.StartCoroutine(ShowDoubleLineEffect(item, itemNum));
                m_MoneyLabelInfo.SetActive(false);
                m_QualityLabelInfo.SetActive(true);
                // Type 2 is the low material, and it uses the same text as the low slot in
                // AddQualityItem.
                if (QualityType == 2)
                    m_QualityLabelInfo.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(9105);
                else
                    m_QualityLabelInfo.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(9106);
            }
            else
            {
                runningCoroutine = StartCoroutineManager.inst.StartCoroutine(ShowSingleLineEffect());
            }
        }
    }
    /// <summary>
    /// Recounts the locks and shows the gold cost from the recast row for that count. A missing row
    /// or a missing string leaves the label as it was.
    /// </summary>
    void UpdateMoneyLabel()
    {
        nLockNum = 0;
        for (int i = (int)EAttrActiveAndLock.FIRST; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.activeSelf)
            {
                nLockNum++;
            }
        }
        FB_EquipRecast ReCast = FB_EquipRecastProvider.Instance.GetDataById(nLockNum);
        if (ReCast == null)
        {
            return;
        }

        string str = StrDictionary.GetClientDictionaryString(9103, ReCast.GoldNum);
        if (str == null)
        {
            return;
        }
        m_MoneyLabelInfo.transform.Find("Label").GetComponent<UILabel>().text = str;
    }

    /// <summary>
    /// Cleared by UpdateShowEquip to silence one CancelQualityItem sound. CancelQualityItem sets it
    /// back.
    /// </summary>
    bool isPlaySound = true;

    /// <summary>
    /// Empties the material slot and makes its button open the picker again. It then plays the
    /// single-line flash only when switching away from the double effect, or when the single effect
    /// is not showing yet. The flash runs while both the must-item lock and the empty-equipment
    /// view are hidden: chosen root on, after 0.5 s the delay root follows the current lock state,
    /// and after 0.6 s more the chosen root turns off.
    /// </summary>
    IEnumerator ShowSingleLineEffect()
    {
        m_QualityLock.SetActive(false);
        m_QualityItem.ShowAddSprite(true);
        m_QualityItem.m_AddSprite.GetComponent<UISprite>().enabled = false;
        m_QualityItem.ChangeItem(null, usedItemBitNum);
        m_QualityItem.m_ItemCount.text = "";
        m_CancelQualityBtn.SetActive(false);
        m_quailtyItemBtn.onClick.Clear();
        m_quailtyItemBtn.onClick.Add(new EventDelegate(AddQualityItem));
        UIEventListener.Get(m_QualityItem.gameObject).Clear();
        // True when the single delay root is off or the double delay root is on. A repeat call
        // while the single effect is already showing therefore changes only the slot.
        if (!m_singleDelayEffectRoot.activeSelf || m_doubleDelayEffectRoot.activeSelf)
        {
            if (!isFirstPlayingSingleChosenEffect)
            {
                m_doubleChosenEffectRoot.SetActive(false);
                m_doubleDelayEffectRoot.SetActive(false);
                m_singleChosenEffectRoot.SetActive(false);
                // Only the first eligible call after Awake sets the first-play guard. It is
                // cleared after the 0.5 s wait, so calls within that window skip the effect.
                if (isFirstEnter && !m_MustLock.activeSelf && !m_NoEquip.activeSelf)
                {
                    isFirstEnter = false;
                    isFirstPlayingSingleChosenEffect = true;
                }


                m_singleDelayEffectRoot.SetActive(false);
                if (!m_MustLock.activeSelf && !m_NoEquip.activeSelf)
                {
                    m_singleChosenEffectRoot.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    // The lock state is read again after the wait, because a refresh or clear
                    // during the 0.5 s may have raised a lock. In that case both roots stay off.
                    m_singleDelayEffectRoot.SetActive(!m_MustLock.activeSelf && !m_NoEquip.activeSelf);
                    m_singleChosenEffectRoot.SetActive(!m_MustLock.activeSelf && !m_NoEquip.activeSelf);
                    if (isFirstPlayingSingleChosenEffect)
                    {
                        isFirstPlayingSingleChosenEffect = false;
                    }

                    yield return new WaitForSeconds(0.6f);
                    m_singleChosenEffectRoot.SetActive(false);
                }
            }
        }
        runningCoroutine = null;
    }
    /// <summary>
    /// Fills the material slot with item and the needed count num, shows the cancel button, and
    /// makes a slot click open the tooltip instead of the picker. It then plays the double-line
    /// flash with the same 0.5 s and 0.6 s timing as the single one. After the wait, the flash is
    /// shown only if the must-item lock, the material lock and the empty-equipment view are all
    /// hidden.
    /// </summary>
    IEnumerator ShowDoubleLineEffect(CItem item, int num)
    {
        // Stops any earlier line effect so that two coroutines do not toggle the same roots.
        if (runningCoroutine != null)
        {
            StartCoroutineManager.inst.StopCoroutine(runningCoroutine);
        }

        m_QualityLock.SetActive(false);
        m_QualityItem.SetNeedCount(num, false, false);
        m_QualityItem.ChangeItem(item, usedItemBitNum);
        m_CancelQualityBtn.SetActive(true);

        m_quailtyItemBtn.onClick.Clear();
        UIEventListener.Get(m_QualityItem.gameObject).onClick = OnClickQualityItem;


        // All four roots are turned off first so that the double effect always starts from
        // nothing, whatever was showing before.
        m_singleChosenEffectRoot.SetActive(false);
        m_singleDelayEffectRoot.SetActive(false);
        m_doubleChosenEffectRoot.SetActive(false);
        m_doubleDelayEffectRoot.SetActive(false);

        m_doubleChosenEffectRoot.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_doubleDelayEffectRoot.SetActive(!m_MustLock.activeSelf && !m_QualityLock.activeSelf && !m_NoEquip.activeSelf);
        m_doubleChosenEffectRoot.SetActive(!m_MustLock.activeSelf && !m_QualityLock.activeSelf && !m_NoEquip.activeSelf);
        yield return new WaitForSeconds(0.6f);
        m_doubleChosenEffectRoot.SetActive(false);
        runningCoroutine = null;
    }

    /// <summary>
    /// Resets the right side to its empty, locked look. It stops the line effect, empties the
    /// equipment, must-item and material slots, raises both locks, and hides every line-effect
    /// root. It runs for states other than 1, for an empty grid and on Event_ChangeShader.
    /// </summary>
    void CancelLineEffect()
    {
        if (runningCoroutine != null)
        {
            StartCoroutineManager.inst.StopCoroutine(runningCoroutine);
            runningCoroutine = null;
        }
        m_EquipItem.ChangeItem(null, equipItemBitNum);
        m_MustLock.SetActive(true);


        m_MustItem.ShowAddSprite(false);
        m_MustItem.ChangeItem(null, usedItemBitNum);
        m_MustItem.m_ItemCount.text = "";
        m_QualityLock.SetActive(true);
        m_QualityItem.ShowAddSprite(false);
        m_QualityItem.ChangeItem(null, usedItemBitNum);
        m_QualityItem.m_ItemCount.text = "";
        m_CancelQualityBtn.SetActive(false);

        m_singleChosenEffectRoot.SetActive(false);
        m_doubleChosenEffectRoot.SetActive(false);
        m_singleDelayEffectRoot.SetActive(false);
        m_doubleDelayEffectRoot.SetActive(false);

    }

    /// <summary>
    /// Drops the chosen material back to none: it plays the sound unless suppressed once, shows the
    /// money label with its check cleared, and restarts the single-line slot. UpdateQualityItem(0)
    /// then stores type 0 and redoes the slot for the current state.
    /// </summary>
    public void CancelQualityItem()
    {
        if (isPlaySound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
        else
        {
            isPlaySound = true;
        }
        m_MoneyLabelInfo.SetActive(true);
        m_QualityLabelInfo.SetActive(false);
        StartCoroutineManager.inst.StartCoroutine(ShowSingleLineEffect());
        m_MoneyLabelInfo.transform.Find("SureSprite").gameObject.SetActive(false);
        UpdateQualityItem(0);
    }

    /// <summary>
    /// Toggles the money option. The checked state sets nQualityType to 1 and the unchecked state
    /// sets it to 0, and that value goes out with the next XiLian request.
    /// </summary>
    public void ChangeMoneyQualityItem()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_SelectButton);
        if (m_MoneyLabelInfo.transform.Find("SureSprite").gameObject.activeSelf)
        {
            nQualityType = 0;
            m_MoneyLabelInfo.transform.Find("SureSprite").gameObject.SetActive(false);
            return;
        }
        nQualityType = 1;
        m_MoneyLabelInfo.transform.Find("SureSprite").gameObject.SetActive(true);
    }
    /// <summary>
    /// Toggles the lock of the clicked row, whose object name is its index. It updates nLockNum and
    /// the lockable rows, recalculates all three costs, and sends the new state for nNowEquip. The
    /// same bit is then written into the local EMDI_ReCastFiristID + nNowEquip data, so that
    /// UpdateLockInfo and the red-point checks fired below read the new lock state.
    /// </summary>
    public void OnClickLock(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_LockButton);

        CG_LockXiLianAttr_Ask requset = new CG_LockXiLianAttr_Ask();
        int nIndex = int.Parse(go.name);
        if (go.transform.Find("Active/LockInfo/Sprite").gameObject.activeSelf)
        {
            go.transform.Find("Active/LockInfo/Sprite").gameObject.SetActive(false);
            nLockNum--;
            requset.IsLock = false;
        }
        else
        {
            go.transform.Find("Active/LockInfo/Sprite").gameObject.SetActive(true);
            nLockNum++;
            requset.IsLock = true;
        }
        UpdateLockList();
        UpdateQualityItem(nQualityType);
        UpdateMustItem();
        UpdateMoneyLabel();
        requset.Component = nNowEquip;
        requset.Index = nIndex;

        NetworkSystem.Instance.SendMessage(requset);
        int nValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ReCastFiristID + nNowEquip);
        GameManager.gameManager.MissionManager.Missions.SetMissionDataById(EMissionDataId.EMDI_ReCastFiristID + nNowEquip, BitOperator.SetBitFlag(nValue, nIndex, requset.IsLock));
        UpdateXiLianTagRed();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckXiLianRedPoint, null);
        GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
    }

    /// <summary>
    /// Refreshes the red point on every tag that holds an item.
    /// </summary>
    public void UpdateXiLianTagRed()
    {
        for (int i = 0; i < m_LeftGrid.GetChildList().Count; i++)
        {
            XiLianEquipTag tag = CheckAndAddComp<XiLianEquipTag>(m_LeftGrid.GetChildList()[i].gameObject);
            if (tag != null && tag.vEquipItem != null)
            {
                tag.UpdateRedPoint();
            }
        }
    }

    /// <summary>
    /// When only one counted row is left unlocked (nMaxAttrNum == nLockNum + 1), the lock toggle is
    /// hidden on every active row that is not locked, so that last row cannot be locked. For
    /// example, 4 rows with 3 locked hide the toggle on the fourth row. Otherwise the toggle is
    /// shown on every active row.
    /// </summary>
    public void UpdateLockList()
    {
        if (nMaxAttrNum == nLockNum + 1)
        {
            for (int i = 0; i < m_AttrInfo.transform.childCount; ++i)
            {
                if (m_AttrInfo.transform.Find(i + "/Active").gameObject.activeSelf)
                {
                    if (!m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.activeSelf)
                    {
                        m_AttrInfo.transform.Find(i + "/Active/LockInfo").gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < m_AttrInfo.transform.childCount; ++i)
            {
                if (m_AttrInfo.transform.Find(i + "/Active").gameObject.activeSelf)
                {
                    m_AttrInfo.transform.Find(i + "/Active/LockInfo").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Clears the equipment slot and its add sprite, then resets all other slots and effects
    /// through CancelLineEffect.
    /// </summary>
    void CancelAllInfo()
    {
        m_EquipItem.ChangeItem(null);
        m_EquipItem.ShowAddSprite(false);
        CancelLineEffect();
    }

    /// <summary>
    /// Sends the XiLian request only in state 1. It carries the indexes of the active rows whose
    /// lock sprite is on, the component and the chosen type. Rows with the lock sprite off are the
    /// ones sent without an index.
    /// </summary>
    public void OnClickXiLian()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.CommonButton);
        if (nNowState == 1)
        {
            CG_XiLianAttr_Ask xiLiane = new CG_XiLianAttr_Ask();

            for (int i = 0; i < m_AttrInfo.transform.childCount; ++i)
            {
                if (m_AttrInfo.transform.Find(i + "/Active").gameObject.activeSelf)
                {
                    if (m_AttrInfo.transform.Find(i + "/Active/LockInfo/Sprite").gameObject.activeSelf)
                    {
                        xiLiane.nIndex.Add(i);
                    }
                }
            }
            xiLiane.Component = nNowEquip;
            xiLiane.XiLianType = nQualityType;
            NetworkSystem.Instance.SendMessage(xiLiane);
        }
    }

    /// <summary>
    /// Asks for confirmation before opening a new attribute slot on the selected part. SrueOpen
    /// runs only when OK is pressed.
    /// </summary>
    private void OpenXiLianAttr()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.CommonButton);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(9124), null, new MessageBoxLogic.OnOKClickParam(SrueOpen));
    }

    /// <summary>
    /// Marks the next effect event as a slot-open so that SetXiLianEffect skips the row flashes,
    /// then requests the slot opening for nNowEquip.
    /// </summary>
    private void SrueOpen(object param)
    {
        IsClickKaiQi = true;
        CG_OpenXiLianAttr_Ask openXiLian = new CG_OpenXiLianAttr_Ask();
        openXiLian.Component = nNowEquip;
        NetworkSystem.Instance.SendMessage(openXiLian);
    }

    /// <summary>
    /// Copies every item in the equipment pack and sorts the copy by component, ascending. A null
    /// or empty pack gives an empty list.
    /// </summary>
    List<CItem> GetOnEquipList()
    {
        List<CItem> onList = new List<CItem>();
        List<CItem> Items = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        if (Items != null && Items.Count != 0)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                CItem item = Items[i];
                onList.Add(item);
            }
        }

        if (onList != null && onList.Count != 0)
        {
            onList.Sort((x, y) => { return Compare(x, y); });
        }

        return onList;
    }

    /// <summary>
    /// Copies every item in the equipment pack and sorts the copy by the UnlockParam of
    /// function-table row component + 71, ascending.
    /// </summary>
    List<CItem> GetTwoOnEquipList()
    {
        List<CItem> onList = new List<CItem>();
        List<CItem> Items = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        if (Items != null && Items.Count != 0)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                CItem item = Items[i];
                onList.Add(item);
            }
        }

        if (onList != null && onList.Count != 0)
        {
            onList.Sort((x, y) => { return EquipTwoItemCompare(x, y); });
        }

        return onList;
    }

    /// <summary>
    /// 自定义按部位比较两件装备大小(只是按部位大小排序)
    /// </summary>
    public int Compare(CItem x, CItem y)
    {
        return x.GetEquipAttrTab.Component - y.GetEquipAttrTab.Component;
    }

    /// <summary>
    /// 按解锁装备大小排列
    /// </summary>
    public int EquipTwoItemCompare(CItem x, CItem y)
    {
        // Looks up the function-table rows for both items at component + 71 and compares their
        // UnlockParam values.
        Shark.FB_FunctionBase fbx = FB_FunctionBaseProvider.Instance.GetDataById(x.GetEquipAttrTab.Component + 71);
        Shark.FB_FunctionBase fby = FB_FunctionBaseProvider.Instance.GetDataById(y.GetEquipAttrTab.Component + 71);
        return fbx.UnlockParam - fby.UnlockParam;
    }

    /// <summary>
    /// Writes the quality colour prefix before the name and the "+value" text, and writes the range
    /// as "(low-high)" without colour.
    /// </summary>
    void SetAttrInfo(GameObject vObject, string AttrName, string AttrNum, string AttrQuality, string Low, string High)
    {
        UIManager.SetLabel(vObject.transform.Find("AttrName").GetComponent<UILabel>(), AttrQuality + AttrName);
        UIManager.SetLabel(vObject.transform.Find("AttrValue").GetComponent<UILabel>(), AttrQuality + "+" + AttrNum);
        UIManager.SetLabel(vObject.transform.Find("AttrRange").GetComponent<UILabel>(), "(" + Low + "-" + High + ")");
    }

    /// <summary>
    /// Plays the sound, then flashes only the first row from SECOND onward that is still not opened
    /// and has no lock sprite. Row FIRST is never flashed here.
    /// </summary>
    void SetOpenXiLianRightPanelEffect()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_Effect);
        for (int i = (int)EAttrActiveAndLock.SECOND; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (m_attrs[i].transform.Find("UnActive").gameObject.activeSelf && !m_attrs[i].transform.Find("Active/LockInfo/Sprite").gameObject.activeSelf)
            {
                m_attrEffects[i].SetActive(false);
                m_attrEffects[i].SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Plays the sound on every call. After a slot-open request it only clears IsClickKaiQi.
    /// Otherwise it flashes every opened row whose lock sprite is off, which are the rows the
    /// request did not lock.
    /// </summary>
    void SetXiLianEffect()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.XiLian_Effect);
        if (IsClickKaiQi)
        {
            IsClickKaiQi = false;
            return;
        }
        for (int i = (int)EAttrActiveAndLock.FIRST; i < (int)EAttrActiveAndLock.END; ++i)
        {
            if (!m_attrs[i].transform.Find("UnActive").gameObject.activeSelf && !m_attrs[i].transform.Find("Active/LockInfo/Sprite").gameObject.activeSelf)
            {
                // Turning the row effect off before on restarts it when it is already showing.
                m_attrEffects[i].SetActive(false);
                m_attrEffects[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// True for the remembered part, or for any part when nothing is remembered (-1).
    /// </summary>
    private bool IsSelectTag(int nEquipPoint)
    {
        if (nEquipPoint == GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip || GameManager.gameManager.PlayerDataPool.CurXiLianStrengthenEquip == -1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scrolls the grid so that the tag's row is inside the clip area. space is the row's top
    /// relative to the clip. For example, with cellHeight 100, row 6 and clipOffset.y 0, space is
    /// 600, which is over 554 − 100 = 454. The clip offset then becomes 454 − 600 = −146 and the
    /// panel y becomes 600 + 100 − 564 = 136. A negative space aligns the row to the top instead.
    /// </summary>
    private void delayAutoMove(XiLianEquipTag item)
    {
        float space = item.nIndex * m_LeftGrid.cellHeight + m_LeftScrollView.GetComponent<UIPanel>().clipOffset.y;
        if (space > (550 + 4) - m_LeftGrid.cellHeight)
        {
            m_LeftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, (550 + 4) - m_LeftGrid.cellHeight - item.nIndex * m_LeftGrid.cellHeight);
            m_LeftScrollView.transform.localPosition = new Vector3(0, item.nIndex * m_LeftGrid.cellHeight + m_LeftGrid.cellHeight - 564, 0);
        }
        else if (space < 0)
        {
            m_LeftScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -item.nIndex * m_LeftGrid.cellHeight);
            m_LeftScrollView.transform.localPosition = new Vector3(0, item.nIndex * m_LeftGrid.cellHeight - 10, 0);
        }

    }

    void ResetAttrEffect()
    {
        for (int i = 0; i < 4; ++i)
        {
            if (m_attrEffects[i] != null)
            {
                if (m_attrEffects[i].activeSelf)
                {
                    m_attrEffects[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Finds the first gift of the XiLian privilege type in the gift table, in enumeration order.
    /// It shows the bought or not-bought text according to its purchase count in mission data. The
    /// privilege button shows only while the server level lies within the gift's world-level range,
    /// ends included. A missing gift or price row returns early and leaves the label and button
    /// unchanged.
    /// </summary>
    void CheckPrivilege()
    {
        FB_IapGift2 privilegeGift = null;
        foreach (KeyValuePair<int, FB_IapGift2> kvp in FB_IapGift2Provider.Instance.GetData())
        {
            if (kvp.Value.Type == (int)EPrivilegeTagType.XiLian)
            {
                privilegeGift = kvp.Value;
                break;
            }
        }
        if (privilegeGift == null) return;
        FB_RMB rmb = FB_RMBProvider.Instance.GetDataById(privilegeGift.GetRmbIdList(0));

        if (rmb == null) return;
        int buyTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)rmb.MDId);
        m_PrivilegeStateLabel.text = buyTime > 0 ? StrDictionary.GetClientDictionaryString(40000032) : StrDictionary.GetClientDictionaryString(40000031);


        int worldLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        bool serverActive = worldLevel >= privilegeGift.GetWorldLvList(0) && worldLevel <= privilegeGift.GetWorldLvList(1);


        GetAttrList().m_lstUIButton[17].gameObject.SetActive(serverActive);
    }

    /// <summary>
    /// Queues the IAP page as the NewHot window's content, then opens that window.
    /// </summary>
    void OnClickPrivilege()
    {
        UIManager.AddCacheUIInfoToUI((int)EUIID.NewHot, (int)NewHotContentType.IAPPage);
        UIManager.ShowUI((int)EUIID.NewHot);
    }
}
