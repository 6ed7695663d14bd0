/*
 * Drives a pet panel that lists ShengLing entries on the left and shows the selected entry's
 * QiangHua side (unlock preview or level upgrade) or Jie side (step, stars and skills) on the
 * right. Awake binds the inspector references, builds the left list and calls OnEnable, which
 * registers event handlers and runs OnShow to pick the starting entry and tab. Selection and
 * server events store the entry's config row in m_Data and the player's unit in m_Item; both
 * refresh methods and every request button read these two fields. Level rows are looked up as
 * 100000 + Id * 1000 + Level for QiangHua and 200000 + Id * 1000 + Step for Jie. Requests first
 * check backpack counts against the row's ItemId and ItemCount, then send a network message; the
 * panel redraws when the matching event comes back.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using System;
using Games.Pet;
using Games.Item;
using Games.GlobeDefine;

/// <summary>
/// Holds the selection state, m_Data (the config row) and m_Item (the player's unit, null while the
/// entry is locked), for the entry shown on the right. Every redraw and request reads these two
/// fields, so they must be set before UpdateQiangHuaPanel, UpdateJiePanel or any request button
/// runs.
/// </summary>
public class PetShengLingUILogic : ComponentBase
{
    /// <summary>
    /// Parent of the left-list rows. Child i is tied to config id i + 1, both when the list is
    /// built and when the unlock or level-up events look up a row by vItem.Id - 1.
    /// </summary>
    private GameObject m_ShengLingRoot;
    /// <summary>
    /// The tab buttons come in pairs: DorveraHuaBtnOnClick shows m_QHUnBtn and m_JieBtn, and
    /// JieBtnOnClick shows the other pair. ShowShengLingPanel reads m_QHUnBtn.activeSelf to tell
    /// which tab is current.
    /// </summary>
    private GameObject m_QHBtn;
    private GameObject m_QHUnBtn;
    private GameObject m_JieBtn;
    private GameObject m_JieUnBtn;

    /// <summary>
    /// Attached to a copy of goList[82] created under goList[81] in InitInspector.
    /// UpdateCombatPower writes its total here and skips the write while this is null.
    /// </summary>
    private CombatShow m_CombatShow;

    private GameObject m_QiangHuaPanel;
    /// <summary>
    /// The QiangHua row lists run in parallel and end with four entries each: three from
    /// InitInspector's first block and one appended later from goList[69..73]. Row 0 is the level
    /// row, and row i + 1 shows attribute slot i of a level row.
    /// </summary>
    private List<UILabel> m_QHAttrNameList;
    private List<UILabel> m_QHAttrValueList;
    private List<GameObject> m_QHArrowList;
    private List<UILabel> m_QHNextValueList;
    private List<GameObject> m_QHEffectRoots;

    //右上标志
    private GameObject m_TopRightQHRedPoint;
    private GameObject m_TopRightJieRedPoint;

    //激活
    private GameObject m_JiHuoRoot;
    /// <summary>
    /// Unlock requirement text. UpdateQiangHuaPanel colours it with an NGUI [RRGGBB] tag, one
    /// colour when the player's level is below UnlockLevel and another when it is not.
    /// </summary>
    private UILabel m_JiHuoLimit;
    private GameObject m_JiHuhoBtn;
    private GameObject m_JiHuoUnBtn;
    private GameObject m_JiHuoRedPoint;


    //满级
    private GameObject m_FullLevelObj;

    private GameObject m_QiangHuaRoot;
    private UIItemCtrl m_QHNeedItemCrtl;
    private GameObject m_QHRedPoint;

    //结界
    private GameObject m_JiePanel;
    /// <summary>
    /// Five lit stars, five empty-star markers and five per-star effect roots, all indexed by star
    /// position 0..4. InitJieStarCount and AddJieStarEffect keep them consistent.
    /// </summary>
    private List<GameObject> m_JieStarList;
    private List<GameObject> m_JieEmptyStarList;
    private List<GameObject> m_JieStarEffectRoots;

    private GameObject m_JieRoot;
    /// <summary>
    /// The Jie row lists hold three entries: row 0 for the step and rows 1 and 2 for the first two
    /// attribute slots. This matches the fixed i &lt; 2 loops in UpdateJiePanel.
    /// </summary>
    private List<UILabel> m_JieAttrNameList;
    private List<UILabel> m_JieAttrValueList;
    private List<GameObject> m_JieArrowList;
    private List<UILabel> m_JieNextValueList;
    private List<GameObject> m_JieEffectRoots;
    private UIItemCtrl m_JieNeedItemCtrl;
    private GameObject m_StepUpBtn;
    private GameObject m_StepRedPoint;
    private GameObject m_StepUnBtn;

    private GameObject m_TuPoBtn;
    private GameObject m_TuPoRedPoint;
    private GameObject m_SkillRoot;

    private GameObject m_JiHuoTitle;
    private UIItemCtrl m_JHNeedItemCtrl;

    private UILabel m_TotalTitle;
    private UILabel m_TotalLevel;
    private UILabel m_QiangHuaTitle;
    private GameObject m_PoLingBtn;
    private GameObject m_PoLingRedPoint;
    private GameObject m_QiangHuaBtn;

    /// <summary>
    /// Null means the player does not have this entry yet. Both refresh methods then show the
    /// locked or preview layout, and StepUpBtnOnClick shows a tip instead of sending.
    /// </summary>
    private SMDShengLingUnit m_Item;
    /// <summary>
    /// Config row of the selected entry. Its Id builds every level-row id, and its ItemId,
    /// ItemCount, UnlockLevel and SpecialLevelList drive the unlock and PoLing views.
    /// </summary>
    private FB_ShengLingBase m_Data;

    /// <summary>
    /// Filled by UpdateLeftList in child order, but only for children whose config id i + 1 exists.
    /// If an id is missing, list positions stop matching child indices.
    /// </summary>
    private List<ShengLingItem> m_ShengLingItemList;

    GameObject ItemDelEffectPrefab;
    /// <summary>
    /// Anchor objects for the item-consume effect, which is created here after an unlock, a level
    /// up or a Jie step up.
    /// </summary>
    Transform ItemDelEffectJiHuoParent;
    GameObject ItemDelEffectJiHuo;
    Transform ItemDelEffectQiangHuaParent;
    GameObject ItemDelEffectQiangHua;
    Transform ItemDelEffectShengJieParent;
    GameObject ItemDelEffectShengJie;


    /// <summary>
    /// Slid in once by UIAnimationUtil.Animation_6 with 280f and 0.3f at the end of Awake.
    /// </summary>
    GameObject m_RightTweenRoot;
    UILabel m_setUpTitleName;

    /// <summary>
    /// Computed once in Awake from Utils.GetBitNumOfItemShowTypeList. It is passed to every
    /// ChangeItem call on the three need-item controls.
    /// </summary>
    int m_BitNum1;

    /// <summary>
    /// Reads through GameManager on each access, so it always returns the pool's current pet data
    /// rather than a copy held by this panel.
    /// </summary>
    private Games.Pet.PetData PetData
    { get { return GameManager.gameManager.PlayerDataPool.PetData; } }
    /// <summary>
    /// Binds the fields to the AttributeList's m_lstGameObj and m_lstUIButton by fixed position, so
    /// these indices must match the prefab's inspector order exactly. It also creates
    /// m_ShengLingItemList, so it has to run before UpdateLeftList.
    /// </summary>
    private void InitInspector()
    {
        m_ShengLingItemList = new List<ShengLingItem>(10);
        var inspector = transform.GetComponent<AttributeList>();
        var goList = inspector.m_lstGameObj;
        m_ShengLingRoot = goList[0];
        m_QHBtn = goList[1];
        m_QHUnBtn = goList[2];
        m_JieBtn = goList[3];
        m_JieUnBtn = goList[4];

        // The combat display is a new instance parented under goList[81]. The CombatShow found or
        // added on that instance is what UpdateCombatPower later writes to.
        var tmpItemCombat = GameObject.Instantiate(goList[82], goList[81].transform) as GameObject;
        m_CombatShow = CheckAndAddComp<CombatShow>(tmpItemCombat);
        m_QiangHuaPanel = goList[6];
        m_QHAttrNameList = new List<UILabel>();
        m_QHAttrNameList.Add(goList[7].GetComponent<UILabel>());
        m_QHAttrNameList.Add(goList[8].GetComponent<UILabel>());
        m_QHAttrNameList.Add(goList[9].GetComponent<UILabel>());
        m_QHAttrValueList = new List<UILabel>();
        m_QHAttrValueList.Add(goList[10].GetComponent<UILabel>());
        m_QHAttrValueList.Add(goList[11].GetComponent<UILabel>());
        m_QHAttrValueList.Add(goList[12].GetComponent<UILabel>());
        m_QHArrowList = new List<GameObject>();
        m_QHArrowList.Add(goList[13]);
        m_QHArrowList.Add(goList[14]);
        m_QHArrowList.Add(goList[15]);
        m_QHNextValueList = new List<UILabel>();
        m_QHNextValueList.Add(goList[16].GetComponent<UILabel>());
        m_QHNextValueList.Add(goList[17].GetComponent<UILabel>());
        m_QHNextValueList.Add(goList[18].GetComponent<UILabel>());
        m_QHEffectRoots = new List<GameObject>();
        m_QHEffectRoots.Add(goList[19]);
        m_QHEffectRoots.Add(goList[20]);
        m_QHEffectRoots.Add(goList[21]);

        m_TopRightQHRedPoint = goList[22];
        m_TopRightJieRedPoint = goList[23];

        m_JiHuoRoot = goList[24];
        m_JiHuoLimit = goList[25].GetComponent<UILabel>();
        m_JiHuhoBtn = goList[26];
        m_JiHuoUnBtn = goList[27];
        m_JiHuoRedPoint = goList[28];


        m_FullLevelObj = goList[29];

        m_QiangHuaRoot = goList[30];

        // The three UIItemCtrl need-item controls (QiangHua, Jie, unlock) are all obtained through
        // CheckAndAddComp. Each one is later filled with a CItem whose count is the player's
        // backpack count.
        m_QHNeedItemCrtl = CheckAndAddComp<UIItemCtrl>(goList[31]);
        m_QHRedPoint = goList[32];

        m_JiePanel = goList[33];
        m_JieStarList = new List<GameObject>();
        m_JieStarList.Add(goList[34]);
        m_JieStarList.Add(goList[35]);
        m_JieStarList.Add(goList[36]);
        m_JieStarList.Add(goList[37]);
        m_JieStarList.Add(goList[38]);
        m_JieEmptyStarList = new List<GameObject>();
        m_JieEmptyStarList.Add(goList[90]);
        m_JieEmptyStarList.Add(goList[91]);
        m_JieEmptyStarList.Add(goList[92]);
        m_JieEmptyStarList.Add(goList[93]);
        m_JieEmptyStarList.Add(goList[94]);

        m_JieStarEffectRoots = new List<GameObject>();
        m_JieStarEffectRoots.Add(goList[39]);
        m_JieStarEffectRoots.Add(goList[40]);
        m_JieStarEffectRoots.Add(goList[41]);
        m_JieStarEffectRoots.Add(goList[42]);
        m_JieStarEffectRoots.Add(goList[43]);
        m_JieRoot = goList[44];
        m_JieAttrNameList = new List<UILabel>();
        m_JieAttrNameList.Add(goList[45].GetComponent<UILabel>());
        m_JieAttrNameList.Add(goList[46].GetComponent<UILabel>());
        m_JieAttrNameList.Add(goList[47].GetComponent<UILabel>());
        m_JieAttrValueList = new List<UILabel>();
        m_JieAttrValueList.Add(goList[48].GetComponent<UILabel>());
        m_JieAttrValueList.Add(goList[49].GetComponent<UILabel>());
        m_JieAttrValueList.Add(goList[50].GetComponent<UILabel>());
        m_JieArrowList = new List<GameObject>();
        m_JieArrowList.Add(goList[51]);
        m_JieArrowList.Add(goList[52]);
        m_JieArrowList.Add(goList[53]);
        m_JieNextValueList = new List<UILabel>();
        m_JieNextValueList.Add(goList[54].GetComponent<UILabel>());
        m_JieNextValueList.Add(goList[55].GetComponent<UILabel>());
        m_JieNextValueList.Add(goList[56].GetComponent<UILabel>());
        m_JieEffectRoots = new List<GameObject>();
        m_JieEffectRoots.Add(goList[57]);
        m_JieEffectRoots.Add(goList[58]);
        m_JieEffectRoots.Add(goList[59]);

        m_JieNeedItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[60]);
        m_StepUpBtn = goList[61];
        m_StepRedPoint = goList[62];
        m_StepUnBtn = goList[63];

        m_TuPoBtn = goList[64];
        m_TuPoRedPoint = goList[65];
        m_SkillRoot = goList[66];


        m_JiHuoTitle = goList[67];
        m_JHNeedItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[68]);
        // Adds a fourth row to each QiangHua list after the three added above. This lets the
        // QiangHua side show the level row plus three attribute slots.
        m_QHAttrNameList.Add(goList[69].GetComponent<UILabel>());
        m_QHAttrValueList.Add(goList[70].GetComponent<UILabel>());
        m_QHArrowList.Add(goList[71]);
        m_QHNextValueList.Add(goList[72].GetComponent<UILabel>());
        m_QHEffectRoots.Add(goList[73]);

        m_TotalTitle = goList[74].GetComponent<UILabel>();
        m_TotalLevel = goList[75].GetComponent<UILabel>();
        m_QiangHuaTitle = goList[76].GetComponent<UILabel>();

        m_PoLingBtn = goList[77];
        m_PoLingRedPoint = goList[78];
        m_QiangHuaBtn = goList[79];

        m_RightTweenRoot = goList[80];

        ItemDelEffectPrefab = goList[83];
        ItemDelEffectJiHuoParent = goList[84].transform;
        ItemDelEffectQiangHuaParent = goList[85].transform;
        ItemDelEffectShengJieParent = goList[86].transform;

        m_setUpTitleName = goList[95].GetComponent<UILabel>();

        // Buttons 5 and 6 both send the QiangHua request, and buttons 7 and 8 both send the Jie
        // request. Button 1 switches to the QiangHua tab with sound, and button 2 switches to the
        // Jie tab.
        inspector.m_lstUIButton[0].onClick.Add(new EventDelegate(ShuoMingBtnOnClick));
        inspector.m_lstUIButton[1].onClick.Add(new EventDelegate(QiangHuaSound));
        inspector.m_lstUIButton[2].onClick.Add(new EventDelegate(JieBtnOnClick));
        inspector.m_lstUIButton[3].onClick.Add(new EventDelegate(HelpBtnOnClick));
        inspector.m_lstUIButton[4].onClick.Add(new EventDelegate(JiHuoBtnOnClick));
        inspector.m_lstUIButton[5].onClick.Add(new EventDelegate(QHBtnOnClick));
        inspector.m_lstUIButton[6].onClick.Add(new EventDelegate(QHBtnOnClick));
        inspector.m_lstUIButton[7].onClick.Add(new EventDelegate(StepUpBtnOnClick));
        inspector.m_lstUIButton[8].onClick.Add(new EventDelegate(StepUpBtnOnClick));
    }

    public override void Awake()
    {
        // The order matters. m_BitNum1 must exist before any need-item control is filled, and
        // InitInspector must bind the fields before UpdateLeftList. The direct OnEnable call
        // registers the handlers and runs OnShow only after the left list exists, and the slide-in
        // tween is started last.
        m_BitNum1 = Utils.GetBitNumOfItemShowTypeList(1504);
        InitInspector();
        UpdateLeftList();
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3f);
    }

    /// <summary>
    /// Registers seven handlers. Event_UpdateItem and Event_UpdateShengLingRedPoint both run
    /// UpdateShengLingRedPoint, so any item change refreshes every row's red point. It then calls
    /// OnShow to choose what to display.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        CEventManager.Instance.RegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingUnLock, OnShengLingUnLock);
        CEventManager.Instance.RegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingLevelUp, OnShengLingLevelUp);
        CEventManager.Instance.RegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingJieLvlUp, OnShengLingJieLvlUp);
        CEventManager.Instance.RegisterEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, ShowShengLingPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShengLingRedPoint, UpdateShengLingRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateShengLingRedPoint);
        OnShow();
    }
    /// <summary>
    /// Must unregister exactly the handlers OnEnable registered, with the same generic signatures.
    /// Otherwise a disabled panel would still receive these events.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        CEventManager.Instance.UnRegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingUnLock, OnShengLingUnLock);
        CEventManager.Instance.UnRegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingLevelUp, OnShengLingLevelUp);
        CEventManager.Instance.UnRegisterEvent<SMDShengLingUnit>(EEventType.Event_OnShengLingJieLvlUp, OnShengLingJieLvlUp);
        CEventManager.Instance.UnRegisterEvent<EShengLingPanelType, int>(EEventType.Event_ShowShengLingPanel, ShowShengLingPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShengLingRedPoint, UpdateShengLingRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateShengLingRedPoint);
    }

    /// <summary>
    /// Unpacks the cached UI info with integer division. For example, 30205 gives nAddValue = 30205
    /// / 10000 = 3 and nInfo = (30205 / 100) % 100 = 2, which leads to JumpPanel(2, 3). With nInfo
    /// at 0 the default selection in OnOpenUI is used. Afterwards it calls AddCacheUIInfo(2),
    /// clears the "ShengLingEffect" effect group and refreshes combat power.
    /// </summary>
    public void OnShow()
    {
        int nCacheUIInfo = UIManager.GetCacheUIInfo();
        int nAddValue = nCacheUIInfo / 10000;
        int nInfo = (nCacheUIInfo / 100) % 100;
        if (nInfo > 0)
        {
            JumpPanel(nInfo, nAddValue);
        }
        else
        {
            OnOpenUI();
        }
        UIManager.AddCacheUIInfo(2);
        EffectManager.Instance.RemoveByGroupName("ShengLingEffect");
        UpdateCombatPower(ECombatPowerType.Type_QiangHua);
    }

    /// <summary>
    /// Calls OnDisable so the event registrations are removed even when the object is destroyed
    /// without being disabled first.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// nType 1 opens list entry 0 on the QiangHua tab, and 2 opens entry 7 on the QiangHua tab. Any
    /// other value opens entry nIndex on the Jie tab; nIndex is used only in that last case.
    /// </summary>
    public void JumpPanel(int nType, int nIndex)
    {
        if (nType == 1)
        {
            QiLingQH_Step_1();
        }
        else if (nType == 2)
        {
            SanShengQH_Step_1();
        }
        else
        {
            ShengLingJie_Step_1(nIndex);
        }
    }

    /// <summary>
    /// Each jump helper first clicks its list entry when the index exists, then switches tab
    /// regardless. If the list is too short, the tab still changes, using whatever m_Data and
    /// m_Item were already set.
    /// </summary>
    private void QiLingQH_Step_1()
    {
        if (m_ShengLingItemList.Count > 0)
        {
            m_ShengLingItemList[0].ItemBtnOnClick();
        }
        DorveraHuaBtnOnClick();
    }
    /// <summary>
    /// Index 7 is the eighth row, so the guard needs more than seven entries. With seven or fewer,
    /// only the tab switch happens.
    /// </summary>
    private void SanShengQH_Step_1()
    {
        if (m_ShengLingItemList.Count > 7)
        {
            m_ShengLingItemList[7].ItemBtnOnClick();
        }
        DorveraHuaBtnOnClick();
    }
    /// <summary>
    /// Rejects negative or too-large indices, so a bad nIndex still switches to the Jie tab without
    /// selecting anything.
    /// </summary>
    private void ShengLingJie_Step_1(int nIndex)
    {
        if (nIndex >= 0 && nIndex < m_ShengLingItemList.Count)
        {
            m_ShengLingItemList[nIndex].ItemBtnOnClick();
        }
        JieBtnOnClick();
    }

    /// <summary>
    /// Rebuilds the list from scratch: child i is paired with config id i + 1, and children with no
    /// config row are skipped. The player's unit may be null for locked entries. Here false is
    /// passed to InitShengLingItem, while OnShengLingUnLock passes true when it re-initialises a
    /// row.
    /// </summary>
    private void UpdateLeftList()
    {
        m_ShengLingItemList.Clear();
        var petdata = GameManager.gameManager.PlayerDataPool.PetData.ShengLingList;

        for (int i = 0; i < m_ShengLingRoot.transform.childCount; i++)
        {
            FB_ShengLingBase itemData = FB_ShengLingBaseProvider.Instance.GetDataById(i + 1);
            if (itemData == null)
            {
                continue;
            }
            Transform child = m_ShengLingRoot.transform.GetChild(i);
            SMDShengLingUnit item = PetData.GetShengLingItem(itemData.Id);
            ShengLingItem comp = CheckAndAddComp<ShengLingItem>(child.gameObject);
            comp.InitShengLingItem(item, itemData, false);
            m_ShengLingItemList.Add(comp);
        }
        m_TotalTitle.text = StrDictionary.GetClientDictionaryString(16025, string.Empty);
        UpdateTotalLevel();
    }

    /// <summary>
    /// Chooses the first entry for which activation, QiangHua or Jie is currently possible, and
    /// falls back to the first entry otherwise. For example, with three entries where only the
    /// third can be levelled, the third is chosen. With an empty list nothing is clicked.
    /// </summary>
    private void OnOpenUI()
    {
        ShengLingItem item = null;
        for (int i = 0; i < m_ShengLingItemList.Count; i++)
        {
            ShengLingItem tmpItem = m_ShengLingItemList[i];
            if (item == null)
            {
                item = tmpItem;
            }
            if (GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(tmpItem.Id) ||
                GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(tmpItem.Id) ||
                GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(tmpItem.Id))
            {
                item = tmpItem;
                break;
            }
        }
        if (item != null)
        {
            item.ItemBtnOnClick2();
        }
    }

    //说明
    public void ShuoMingBtnOnClick()
    {
        // Opens the help box with two client dictionary strings, left-aligned, after the shared
        // click sound.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        string tmpStr = StrDictionary.GetClientDictionaryString(16004);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(16005), tmpStr, NGUIText.Alignment.Left, 0);
    }

    //更新红点
    private void UpdateShengLingRedPoint()
    {
        for (int i = 0; i < m_ShengLingRoot.transform.childCount; i++)
        {
            Transform child = m_ShengLingRoot.transform.GetChild(i);
            CheckAndAddComp<ShengLingItem>(child.gameObject).UpdateRedPoint();
        }
    }
    /// <summary>
    /// Handler for Event_SetSelectAllFalse. It clears the selected state on every child row's
    /// ShengLingItem.
    /// </summary>
    private void SetSelectAllFalse()
    {
        for (int i = 0; i < m_ShengLingRoot.transform.childCount; i++)
        {
            Transform child = m_ShengLingRoot.transform.GetChild(i);
            CheckAndAddComp<ShengLingItem>(child.gameObject).SetSelect(false);
        }
    }
    /// <summary>
    /// The tag callers pass to UpdateCombatPower, with Type_QiangHua from the QiangHua side and
    /// OnShow, and Type_ShengJie from the Jie side.
    /// </summary>
    private enum ECombatPowerType
    {
        Type_QiangHua = 0,
        Type_ShengJie = 1,
    }
    /// <summary>
    /// Sums power over every config entry the player owns. For each one it adds the level row's
    /// attribute values times the ratio from FB_AttrPowerBaseProvider, then the step row's if that
    /// row exists. For example, a level row with 100 of an attribute whose ratio is 2.5, plus a
    /// step row with 40 at ratio 1.5, gives 250 + 60 = 310.
    /// </summary>
    private void UpdateCombatPower(ECombatPowerType eType)
    {
        float total = 0f;
        List<FB_ShengLingBase> baseList = FB_ShengLingBaseProvider.Instance.ListData;
        for (int i = 0; i < baseList.Count; i++)
        {
            SMDShengLingUnit item = GameManager.gameManager.PlayerDataPool.PetData.GetShengLingItem(baseList[i].Id);
            if (item == null)
            {
                continue;
            }
            // Level-row id for entry 3 at level 5 is 100000 + 3 * 1000 + 5 = 103005. If this row
            // is missing, the entry is skipped entirely, including its step row.
            FB_ShengLingLevelUp qhData = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + baseList[i].Id * 1000 + item.Level);
            if (qhData == null)
            {
                continue;
            }
            for (int j = 0; j < qhData.AttrIdListLength; j++)
            {
                // An attribute id of -1 marks an empty slot and adds nothing.
                if (qhData.GetAttrIdList(j) != -1)
                {
                    total += qhData.GetAttrValueList(j) * FB_AttrPowerBaseProvider.Instance.GetDataById(qhData.GetAttrIdList(j)).Ratio;
                }
            }
            // Step-row id for entry 3 at step 2 is 203002. A missing step row only drops the Jie
            // part of that entry's power.
            FB_ShengLingLevelUp jieData = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + baseList[i].Id * 1000 + item.Step);
            if (jieData != null)
            {
                for (int j = 0; j < jieData.AttrIdListLength; j++)
                {
                    if (jieData.GetAttrIdList(j) != -1)
                    {
                        total += jieData.GetAttrValueList(j) * FB_AttrPowerBaseProvider.Instance.GetDataById(jieData.GetAttrIdList(j)).Ratio;
                    }
                }
            }
        }
        // The float total is truncated toward zero before display, so 310.9 shows as 310.
        int combat = (int)total;
        if (m_CombatShow != null)
        {
            m_CombatShow.SetCombat(combat, false);
        }
    }

    /// <summary>
    /// Switches to the QiangHua tab without sound. The jump helpers and ShowShengLingPanel use it
    /// for programmatic switches, and QiangHuaSound adds the sound for button clicks.
    /// </summary>
    public void DorveraHuaBtnOnClick()
    {
        m_QHBtn.SetActive(false);
        m_QHUnBtn.SetActive(true);
        m_JieBtn.SetActive(true);
        m_JieUnBtn.SetActive(false);

        UpdateQiangHuaPanel();
    }

    /// <summary>
    /// Bound to a tab button, so it redraws first and then plays the click sound.
    /// </summary>
    public void QiangHuaSound()
    {
        DorveraHuaBtnOnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    /// <summary>
    /// Unlike DorveraHuaBtnOnClick, this plays the click sound on every call, including calls from
    /// ShengLingJie_Step_1 and ShowShengLingPanel.
    /// </summary>
    public void JieBtnOnClick()
    {
        m_QHBtn.SetActive(true);
        m_QHUnBtn.SetActive(false);

        m_JieBtn.SetActive(false);
        m_JieUnBtn.SetActive(true);

        UpdateJiePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
    }

    /// <summary>
    /// Handler for Event_ShowShengLingPanel. nItemId is a config id. An id with no config row
    /// returns before m_Item or the red points change. Type_Invalid redraws whichever tab is
    /// current, both Type_JiHuo and Type_QiangHua open the QiangHua tab, and Type_Jie opens the Jie
    /// tab.
    /// </summary>
    public void ShowShengLingPanel(EShengLingPanelType eType, int nItemId)
    {
        m_Data = FB_ShengLingBaseProvider.Instance.GetDataById(nItemId);
        if (m_Data == null)
        {
            return;
        }
        // The QiangHua tab's red point covers both activation and levelling, while the Jie tab's
        // covers only CanShengLingJie.
        m_TopRightQHRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(nItemId) ||
           GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(nItemId));
        m_TopRightJieRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(nItemId));

        // May be null when the player does not own this entry. The refresh methods then take their
        // locked branches.
        SMDShengLingUnit item = GameManager.gameManager.PlayerDataPool.PetData.GetShengLingItem(nItemId);
        m_Item = item;

        switch (eType)
        {
            case EShengLingPanelType.Type_Invalid:
                {
                    // m_QHUnBtn is visible only after DorveraHuaBtnOnClick, so its active state
                    // tells which tab to redraw.
                    if (m_QHUnBtn.activeSelf)
                    {
                        UpdateQiangHuaPanel();
                    }
                    else
                    {
                        UpdateJiePanel();
                    }
                    break;
                }
            case EShengLingPanelType.Type_JiHuo:
                {
                    DorveraHuaBtnOnClick();
                    break;
                }
            case EShengLingPanelType.Type_QiangHua:
                {
                    DorveraHuaBtnOnClick();
                    break;
                }
            case EShengLingPanelType.Type_Jie:
                {
                    JieBtnOnClick();
                    break;
                }
        }
    }

    /// <summary>
    /// Handler for Event_OnShengLingUnLock. It refreshes the row at child vItem.Id - 1 with true as
    /// the third argument, plays the row's activation effect and redraws the QiangHua side. The
    /// effects are created after UpdateQiangHuaPanel because that method clears the "QHEffect"
    /// group and hides the effect roots; created earlier, they would be removed at once.
    /// </summary>
    private void OnShengLingUnLock(SMDShengLingUnit vItem)
    {
        m_Data = FB_ShengLingBaseProvider.Instance.GetDataById(vItem.Id);
        if (m_Data == null)
        {
            return;
        }
        m_TopRightQHRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(vItem.Id) ||
         GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(vItem.Id));
        m_TopRightJieRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(vItem.Id));

        m_Item = vItem;

        GameObject child = m_ShengLingRoot.transform.GetChild(vItem.Id - 1).gameObject;
        ShengLingItem comp = CheckAndAddComp<ShengLingItem>(child);
        comp.InitShengLingItem(vItem, m_Data, true);
        comp.PlayJHEffect();
        UpdateQiangHuaPanel();

        // After an unlock, all four QiangHua rows flash, not only the changed ones, because there
        // is no earlier level row to compare against.
        for (int i = 0; i < m_QHEffectRoots.Count; i++)
        {
            m_QHEffectRoots[i].SetActive(true);
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_QHEffectRoots[i], 0, "QHEffect", 2000);
        }
        UpdateTotalLevel();
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_djshiyong_01", ItemDelEffectJiHuoParent.gameObject, 0, "QHEffect", 2000);
    }

    /// <summary>
    /// Checks the backpack count of m_Data.ItemId against m_Data.ItemCount and shows tip 11647 when
    /// it is short. It sets CombatPowerDelayTime to 0.5f before sending CG_ShengLingUnLock. No
    /// local state changes here; the panel is redrawn by OnShengLingUnLock when the unlock event
    /// arrives.
    /// </summary>
    public void JiHuoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        if (m_Data == null)
        {
            return;
        }
        //判断神灵碎片够不够
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Data.ItemId) < m_Data.ItemCount)
        {
            MessageTipManager.ShowTips(11647);
            return;
        }
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        CG_ShengLingUnLock unlock = new CG_ShengLingUnLock();
        unlock.Id = m_Data.Id;
        NetworkSystem.Instance.SendMessage(unlock);
    }

    /// <summary>
    /// Shows the value of GetAllShengLingEquipLvl. It is called after building the list and after
    /// unlocks and level ups, but not after Jie step ups.
    /// </summary>
    private void UpdateTotalLevel()
    {
        m_TotalLevel.text = GameManager.gameManager.PlayerDataPool.PetData.GetAllShengLingEquipLvl().ToString();
    }
    /// <summary>
    /// Handler for Event_OnShengLingLevelUp. It redraws first, then compares the new level's row
    /// with the one below it. For entry 3 reaching level 6, it compares 103006 with 103005. Row 0's
    /// effect always plays; row i plays only when attribute slot i - 1 changed. If either row is
    /// missing, no row effects and no consume effect play.
    /// </summary>
    private void OnShengLingLevelUp(SMDShengLingUnit vItem)
    {
        m_Data = FB_ShengLingBaseProvider.Instance.GetDataById(vItem.Id);
        if (m_Data == null)
        {
            return;
        }
        m_TopRightQHRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(vItem.Id) ||
         GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(vItem.Id));
        m_TopRightJieRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(vItem.Id));

        m_Item = vItem;

        GameObject child = m_ShengLingRoot.transform.GetChild(vItem.Id - 1).gameObject;
        ShengLingItem comp = CheckAndAddComp<ShengLingItem>(child);
        comp.InitShengLingItem(vItem, m_Data, false);
        comp.PlayQHEffect();
        UpdateQiangHuaPanel();
        // UpdateQiangHuaPanel has already cleared this group. It is cleared again right before the
        // new effects are created.
        EffectManager.Instance.RemoveByGroupName("QHEffect");
        FB_ShengLingLevelUp tmpDataOld = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Data.Id * 1000 + m_Item.Level);
        FB_ShengLingLevelUp tmpDataPre = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Data.Id * 1000 + m_Item.Level - 1);
        if (tmpDataPre != null && tmpDataOld != null)
        {
            for (int i = 0; i < m_QHEffectRoots.Count; i++)
            {
                if (i == 0)
                {
                    m_QHEffectRoots[i].SetActive(true);
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_QHEffectRoots[i], 0, "QHEffect", 2000);
                }
                else
                {
                    // Effect root i sits on display row i, which shows attribute slot i - 1,
                    // because row 0 is the level row.
                    if (tmpDataPre.GetAttrValueList(i - 1) != tmpDataOld.GetAttrValueList(i - 1))
                    {
                        m_QHEffectRoots[i].SetActive(true);
                        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_QHEffectRoots[i], 0, "QHEffect", 2000);
                    }
                }
            }
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_djshiyong_01", ItemDelEffectQiangHuaParent.gameObject, 0, "QHEffect", 2000);
        }

        UpdateTotalLevel();
    }

    /// <summary>
    /// First hides both panels' variable parts and clears both effect groups, then builds one of
    /// three layouts: the locked preview from level row 1, the upgrade view comparing the current
    /// and next level rows, or the full-level view when no next row exists. If the needed level row
    /// is missing, it returns with the roots still hidden.
    /// </summary>
    private void UpdateQiangHuaPanel()
    {
        EffectManager.Instance.RemoveByGroupName("QHEffect");
        EffectManager.Instance.RemoveByGroupName("m_JieEffect");
        m_JiePanel.SetActive(false);
        m_QiangHuaPanel.SetActive(true);
        m_JiHuoRoot.SetActive(false);
        m_QiangHuaRoot.SetActive(false);
        m_FullLevelObj.SetActive(false);
        for (int i = 0; i < m_QHEffectRoots.Count; i++)
        {
            m_QHEffectRoots[i].SetActive(false);
        }


        if (m_Item == null)             
        {
            m_JiHuoRoot.SetActive(true);

            // Preview row for level 1, for example 103001 for entry 3. It shows what activation
            // would give.
            FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Data.Id * 1000 + 1);
            if (equipLevelUp == null)
            {
                return;
            }
            m_QHAttrNameList[0].gameObject.SetActive(true);
            m_QHAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662347);
            // Row 0 always shows level "1" in the preview, with no arrow and no next value.
            m_QHAttrValueList[0].text = "1";
            m_QHArrowList[0].SetActive(false);
            m_QHNextValueList[0].text = string.Empty;
            // Assumes AttrIdListLength is at most three, since display rows 1..3 are the only ones
            // after the level row.
            for (int i = 0; i < equipLevelUp.AttrIdListLength; ++i)
            {
                int index = i + 1;
                int nType = equipLevelUp.GetAttrIdList(i);
                int oldValue = equipLevelUp.GetAttrValueList(i);
                if (nType != -1)
                {
                    m_QHAttrNameList[index].gameObject.SetActive(true);
                    m_QHAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                    m_QHAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                    m_QHArrowList[index].SetActive(false);
                    m_QHNextValueList[index].text = string.Empty;
                }
                else
                {
                    m_QHAttrNameList[index].gameObject.SetActive(false);
                }
            }
            //btn
            m_JiHuoUnBtn.SetActive(false);
            m_JiHuhoBtn.SetActive(false);
            m_JiHuoRedPoint.SetActive(false);
            // Below UnlockLevel, only the unavailable button shows. Otherwise the active button
            // and its red point show, and a zero UnlockLevel uses a separate string with no level
            // in it.
            if (GameManager.gameManager.PlayerDataPool.AttrData.Level < m_Data.UnlockLevel)
            {
                m_JiHuoLimit.text = "[FF5D6B]" + Utils.GetLvlString(m_Data.UnlockLevel, true) + StrDictionary.GetClientDictionaryString(1662348);
                m_JiHuoUnBtn.SetActive(true);
            }
            else
            {
                if (m_Data.UnlockLevel == 0)
                {
                    m_JiHuoLimit.text = StrDictionary.GetClientDictionaryString(1662349);
                }
                else
                {
                    m_JiHuoLimit.text = "[5FFFB9]" + Utils.GetLvlString(m_Data.UnlockLevel, true) + StrDictionary.GetClientDictionaryString(1662348);
                }
                m_JiHuhoBtn.SetActive(true);
                m_JiHuoRedPoint.SetActive(true);
            }


            //needItem
            if (m_Data.ItemId != -1)
            {
                m_JiHuoTitle.SetActive(true);

                m_JHNeedItemCtrl.gameObject.SetActive(true);
                int iNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_Data.ItemId);
                // The CItem carries the player's current count, and SetNeedCount gives the
                // required count. The control can then show have against need, for example 3 of
                // 10.
                CItem item = new CItem();
                item.ItemId = m_Data.ItemId;
                item.ItemCount = iNum;
                item.ItemShowGetPath = true;
                m_JHNeedItemCtrl.SetNeedCount(m_Data.ItemCount);
                m_JHNeedItemCtrl.ChangeItem(item, m_BitNum1);
                m_JHNeedItemCtrl.SetBtnOnClickNoneBtn();
                // This overrides the red point chosen by the level check. With too few items it
                // goes dark even when the level is high enough.
                if (iNum < m_Data.ItemCount)
                {
                    m_JiHuoRedPoint.SetActive(false);
                }
                else
                {
                    m_JiHuoRedPoint.SetActive(true);
                }
            }
            else
            {
                m_JiHuoTitle.SetActive(false);
                m_JHNeedItemCtrl.gameObject.SetActive(false);
            }
        }
        else
        {
            m_QiangHuaRoot.SetActive(true);
            m_QiangHuaBtn.SetActive(false);
            m_PoLingBtn.SetActive(false);
            // Current level-row id, for example 103010 for entry 3 at level 10. It is also
            // compared with SpecialLevelList below.
            int nLevelId = 100000 + m_Data.Id * 1000 + m_Item.Level;
            FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(nLevelId);
            if (equipLevelUp == null)
            {
                return;
            }
            bool bPoLingShow = false;
            // SpecialLevelList holds full level-row ids, not plain levels; -1 entries are ignored.
            // If the list contains 103010, entry 3 at level 10 shows the PoLing button and title
            // instead of the QiangHua ones.
            for (int i = 0; i < m_Data.SpecialLevelListLength; ++i)
            {
                if (m_Data.GetSpecialLevelList(i) != -1 && m_Data.GetSpecialLevelList(i) == nLevelId)
                {
                    bPoLingShow = true;
                    break;
                }
            }

            if (bPoLingShow)
            {
                m_QiangHuaTitle.text = StrDictionary.GetClientDictionaryString(1662350);
                m_PoLingBtn.SetActive(true);
            }
            else
            {
                m_QiangHuaTitle.text = StrDictionary.GetClientDictionaryString(1662351);
                m_QiangHuaBtn.SetActive(true);
            }

            // Whether the next level row exists decides between the upgrade view and the
            // full-level view.
            FB_ShengLingLevelUp equipLevelUp2 = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Data.Id * 1000 + m_Item.Level + 1);
            if (equipLevelUp2 != null)
            {
                m_QHAttrNameList[0].gameObject.SetActive(true);
                m_QHAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662347);
                m_QHAttrValueList[0].text = m_Item.Level.ToString();
                m_QHArrowList[0].SetActive(true);
                m_QHNextValueList[0].text = (m_Item.Level + 1).ToString();

                for (int i = 0; i < equipLevelUp.AttrIdListLength; ++i)
                {
                    int index = i + 1;
                    int nType = equipLevelUp.GetAttrIdList(i);
                    int oldValue = equipLevelUp.GetAttrValueList(i);
                    // Takes the next value from the same slot in the next row, so both rows must
                    // list their attributes in the same order. Unchanged values hide the arrow and
                    // next value.
                    int nextValue = equipLevelUp2.GetAttrValueList(i);
                    if (nType != -1)
                    {
                        m_QHAttrNameList[index].gameObject.SetActive(true);
                        m_QHAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                        m_QHAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                        if (oldValue == nextValue)
                        {
                            m_QHArrowList[index].SetActive(false);
                            m_QHNextValueList[index].text = string.Empty;
                        }
                        else
                        {
                            m_QHArrowList[index].SetActive(true);
                            m_QHNextValueList[index].text = UIManager.GetAttrValueTxt(nextValue, (EPropertyType)nType);
                        }
                    }
                    else
                    {
                        m_QHAttrNameList[index].gameObject.SetActive(false);
                    }
                }
                // Restarts the arrow tweens on visible rows by disabling them, resetting
                // tweenFactor to 0 and enabling them again, so each redraw replays the motion from
                // the start.
                for (int i = 0; i < m_QHArrowList.Count; i++)
                {
                    if (m_QHArrowList[i].activeSelf)
                    {
                        TweenPosition tween = m_QHArrowList[i].GetComponent<TweenPosition>();
                        tween.enabled = false;
                        tween.tweenFactor = 0;
                        tween.enabled = true;
                    }
                }

                UpdateCombatPower(ECombatPowerType.Type_QiangHua);

                // The cost shown is the one stored on the current level row, the same row
                // QHBtnOnClick checks before sending.
                int iNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(equipLevelUp.ItemId);
                CItem item = new CItem();
                item.ItemId = equipLevelUp.ItemId;
                item.ItemCount = iNum;
                item.ItemShowGetPath = true;
                m_QHNeedItemCrtl.SetNeedCount(equipLevelUp.ItemCount);
                m_QHNeedItemCrtl.ChangeItem(item, m_BitNum1);
                m_QHNeedItemCrtl.SetBtnOnClickNoneBtn();
                // Both red points follow the same count check. Only one of the QiangHua and PoLing
                // buttons is shown at a time, chosen by bPoLingShow above.
                if (iNum < equipLevelUp.ItemCount)
                {
                    m_QHRedPoint.SetActive(false);
                    m_PoLingRedPoint.SetActive(false);
                }
                else
                {
                    m_QHRedPoint.SetActive(true);
                    m_PoLingRedPoint.SetActive(true);
                }
            }
            else //满级
            {
                // At full level, current values show with no arrows. m_QiangHuaRoot, made active
                // at the start of this branch, is hidden again and the full-level marker is shown.
                UpdateCombatPower(ECombatPowerType.Type_QiangHua);

                m_QHAttrNameList[0].gameObject.SetActive(true);
                m_QHAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662347);
                m_QHAttrValueList[0].text = m_Item.Level.ToString();
                m_QHArrowList[0].SetActive(false);
                m_QHNextValueList[0].text = string.Empty;
                for (int i = 0; i < equipLevelUp.AttrIdListLength; ++i)
                {
                    int index = i + 1;
                    int nType = equipLevelUp.GetAttrIdList(i);
                    int oldValue = equipLevelUp.GetAttrValueList(i);
                    if (nType != -1)
                    {
                        m_QHAttrNameList[index].gameObject.SetActive(true);
                        m_QHAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                        m_QHAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                        m_QHArrowList[index].SetActive(false);
                        m_QHNextValueList[index].text = string.Empty;
                    }
                    else
                    {
                        m_QHAttrNameList[index].gameObject.SetActive(false);
                    }
                }
                m_QiangHuaRoot.SetActive(false);
                m_FullLevelObj.SetActive(true);
            }
        }
    }


    //请求神灵强化
    public void QHBtnOnClick()
    {
        // Reads the cost from the current level row, for example 103005 at level 5 of entry 3. It
        // shows tip 11647 when short, otherwise sets CombatPowerDelayTime and sends
        // CG_ShengLingLevelUp_Ask with Type 1. The Jie request uses Type 2.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        if (m_Data == null)
        {
            return;
        }
        FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(100000 + m_Data.Id * 1000 + m_Item.Level);
        if (equipLevelUp == null)
        {
            return;
        }
        //判断神灵碎片够不够
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(equipLevelUp.ItemId) < equipLevelUp.ItemCount)
        {
            MessageTipManager.ShowTips(11647);
            return;
        }
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        CG_ShengLingLevelUp_Ask levelUp = new CG_ShengLingLevelUp_Ask();
        levelUp.Type = 1;
        levelUp.Id = m_Data.Id;
        NetworkSystem.Instance.SendMessage(levelUp);
    }

    /// <summary>
    /// Opens UI 416 only when an entry is selected. OnSpecialUIShow runs when that UI is shown.
    /// </summary>
    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        if (m_Data == null)
        {
            return;
        }
        UIManager.ShowUI(416, OnSpecialUIShow);
    }

    /// <summary>
    /// Sends m_Data's SpecialLevelList, converted to an int list, with Event_InitShengLingSpecial.
    /// It reads m_Data at callback time, so a selection change before the UI appears sends the
    /// newer entry's list.
    /// </summary>
    private void OnSpecialUIShow(bool bIsSync, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_InitShengLingSpecial, hotfix.FB.FBTools.GetListInt(m_Data.GetSpecialLevelList, m_Data.SpecialLevelListLength));
    }

    /// <summary>
    /// Handler for Event_OnShengLingJieLvlUp. It redraws the Jie side, then compares the new step
    /// row with the one below it, for example 203004 and 203003. Effects are created after
    /// UpdateJiePanel for the same reason as in the unlock handler: that method clears
    /// "m_JieEffect" and hides the roots.
    /// </summary>
    private void OnShengLingJieLvlUp(SMDShengLingUnit vItem)
    {
        m_Data = FB_ShengLingBaseProvider.Instance.GetDataById(vItem.Id);
        if (m_Data == null)
        {
            return;
        }
        m_TopRightQHRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJH(vItem.Id) ||
         GameManager.gameManager.PlayerDataPool.PetData.CanShengLingQH(vItem.Id));
        m_TopRightJieRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(vItem.Id));

        m_Item = vItem;

        GameObject child = m_ShengLingRoot.transform.GetChild(vItem.Id - 1).gameObject;
        ShengLingItem comp = CheckAndAddComp<ShengLingItem>(child);
        comp.InitShengLingItem(vItem, m_Data, false);
        comp.PlayJieEffect();
        UpdateJiePanel();
        FB_ShengLingLevelUp nextLvlUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + m_Item.Step);
        FB_ShengLingLevelUp preLvlUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + m_Item.Step - 1);
        if (preLvlUp != null && nextLvlUp != null)
        {
            {
                for (int i = 0; i < m_JieEffectRoots.Count; i++)
                {
                    if (i == 0)
                    {
                        // Row 0 flashes only when the step is above 1 and the star count is back
                        // at 1. Rows 1 and 2 flash when their attribute slot changed.
                        if (vItem.Step > 1 && PetData.GetShengLingStarCount(vItem) == 1)
                        {
                            m_JieEffectRoots[i].SetActive(true);
                            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_JieEffectRoots[i], 0, "m_JieEffect", 2000);
                        }
                    }
                    else
                    {
                        if (preLvlUp.GetAttrValueList(i - 1) != nextLvlUp.GetAttrValueList(i - 1))
                        {
                            m_JieEffectRoots[i].SetActive(true);
                            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_JieEffectRoots[i], 0, "m_JieEffect", 2000);
                        }
                    }
                }
            }
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_djshiyong_01", ItemDelEffectShengJieParent.gameObject, 0, "m_JieEffect", 2000);
            }
        }
        // Runs after UpdateJiePanel, because InitJieStarCount there hides every star effect root.
        // A count of 3 plays the effect on star index 2; a count of 0 plays nothing.
        int nCount = PetData.GetShengLingStarCount(m_Item);
        if (nCount > 0)
        {
            AddJieStarEffect(nCount - 1);
        }
    }

    /// <summary>
    /// Clears both effect groups, hides all buttons and red points, then picks one of four layouts.
    /// These are: locked (preview of step row 1), owned at Step 0 (the same row with a different
    /// title), owned with a next step row (upgrade view with stars), or owned with no next row
    /// (full-step view). Each layout returns early if its row is missing.
    /// </summary>
    private void UpdateJiePanel()
    {
        EffectManager.Instance.RemoveByGroupName("QHEffect");
        EffectManager.Instance.RemoveByGroupName("m_JieEffect");
        m_JiePanel.SetActive(true);
        m_QiangHuaPanel.SetActive(false);
        m_FullLevelObj.SetActive(false);
        m_StepUpBtn.SetActive(false);
        m_StepUnBtn.SetActive(false);
        m_StepRedPoint.SetActive(false);
        m_TuPoBtn.SetActive(false);
        m_TuPoRedPoint.SetActive(false);
        m_JieRoot.SetActive(true);
        for (int i = 0; i < m_JieEffectRoots.Count; i++)
        {
            m_JieEffectRoots[i].SetActive(false);
        }

        if (m_Item == null)
        {
            // Step row 1 for entry 3 is 203001. The locked preview shows it with zero stars.
            FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + 1);
            if (equipLevelUp == null)
            {
                return;
            }
            InitJieStarCount(0);
            m_JieAttrNameList[0].gameObject.SetActive(true);
            m_JieAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662352);
            m_JieAttrValueList[0].text = StrDictionary.GetClientDictionaryString(1662353);
            m_JieArrowList[0].SetActive(false);
            m_JieNextValueList[0].text = string.Empty;
            // Only the first two attribute slots are shown, matching the two attribute rows in the
            // Jie lists.
            for (int i = 0; i < 2; ++i)
            {
                int index = i + 1;
                int nType = equipLevelUp.GetAttrIdList(i);
                int oldValue = equipLevelUp.GetAttrValueList(i);
                if (nType != -1)
                {
                    m_JieAttrNameList[index].gameObject.SetActive(true);
                    m_JieAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                    m_JieAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                    m_JieArrowList[index].SetActive(false);
                    m_JieNextValueList[index].text = string.Empty;
                }
                else
                {
                    m_JieAttrNameList[index].gameObject.SetActive(false);
                }
            }
            // Entries with config Id above 7 also show the skill row, filled from the same step
            // row; other entries hide it.
            if (m_Data.Id > 7)
            {
                m_SkillRoot.SetActive(true);
                UpdateShengLingSkill(equipLevelUp);
            }
            else
            {
                m_SkillRoot.SetActive(false);
            }
            int iNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(equipLevelUp.ItemId);
            CItem item = new CItem();
            item.ItemId = equipLevelUp.ItemId;
            item.ItemCount = iNum;
            item.ItemShowGetPath = true;
            m_JieNeedItemCtrl.SetNeedCount(equipLevelUp.ItemCount);
            m_JieNeedItemCtrl.ChangeItem(item, m_BitNum1);
            m_JieNeedItemCtrl.SetBtnOnClickNoneBtn();
            m_setUpTitleName.text = StrDictionary.GetClientDictionaryString(4604);
            m_StepUpBtn.SetActive(true);
            // Only the step-up button is shown here. The TuPo red point still lights when the
            // backpack covers the row's ItemCount.
            if (iNum >= equipLevelUp.ItemCount)
            {
                m_TuPoRedPoint.SetActive(true);
            }
            m_StepRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(m_Data.Id));
        }
        else
        {
            if (m_Item.Step == 0)    //0是1阶
            {
                // Owned at Step 0: the preview and cost come from step row 1, and the row-0 title
                // string differs from the locked case.
                FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + 1);
                if (equipLevelUp == null)
                {
                    return;
                }
                InitJieStarCount(0);
                m_JieAttrNameList[0].gameObject.SetActive(true);
                m_JieAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662354);
                m_JieAttrValueList[0].text = StrDictionary.GetClientDictionaryString(1662353);
                m_JieArrowList[0].SetActive(false);
                m_JieNextValueList[0].text = string.Empty;
                for (int i = 0; i < 2; ++i)
                {
                    int index = i + 1;
                    int nType = equipLevelUp.GetAttrIdList(i);
                    int oldValue = equipLevelUp.GetAttrValueList(i);
                    if (nType != -1)
                    {
                        m_JieAttrNameList[index].gameObject.SetActive(true);
                        m_JieAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                        m_JieAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                        m_JieArrowList[index].SetActive(false);
                        m_JieNextValueList[index].text = string.Empty;
                    }
                    else
                    {
                        m_JieAttrNameList[index].gameObject.SetActive(false);
                    }
                }
                if (m_Data.Id > 7)
                {
                    m_SkillRoot.SetActive(true);
                    UpdateShengLingSkill(equipLevelUp);
                }
                else
                {
                    m_SkillRoot.SetActive(false);
                }
                int iNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(equipLevelUp.ItemId);
                CItem item = new CItem();
                item.ItemId = equipLevelUp.ItemId;
                item.ItemCount = iNum;
                item.ItemShowGetPath = true;
                m_JieNeedItemCtrl.SetNeedCount(equipLevelUp.ItemCount);
                m_JieNeedItemCtrl.ChangeItem(item, m_BitNum1);
                m_JieNeedItemCtrl.SetBtnOnClickNoneBtn();
                m_setUpTitleName.text = StrDictionary.GetClientDictionaryString(4604);
                m_StepUpBtn.SetActive(true);
                if (iNum < equipLevelUp.ItemCount)
                {
                    m_TuPoRedPoint.SetActive(false);
                }
                else
                {
                    m_TuPoRedPoint.SetActive(true);
                }
                m_StepRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(m_Data.Id));
            }
            else                    //直接取下级阶数，如果没有，代表满阶
            {
                // The current step's row supplies the shown values and the cost. The row for Step
                // + 1 decides whether the panel is at full step.
                FB_ShengLingLevelUp pre = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + m_Item.Step);
                if (pre == null)
                {
                    return;
                }
                FB_ShengLingLevelUp equipLevelUp2 = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + m_Item.Step + 1);
                if (equipLevelUp2 != null)
                {
                    m_JieAttrNameList[0].gameObject.SetActive(true);
                    m_JieAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662354);
                    // Row 0 shows GetShengLingJieLvl(Step) plus a suffix string. The next value,
                    // one higher, appears only at five stars, when the next step moves to the next
                    // tier.
                    m_JieAttrValueList[0].text = PetData.GetShengLingJieLvl(m_Item.Step) + StrDictionary.GetClientDictionaryString(1662355);
                    if (PetData.GetShengLingStarCount(m_Item) == 5)
                    {
                        m_JieArrowList[0].SetActive(true);
                        m_JieNextValueList[0].text = (PetData.GetShengLingJieLvl(m_Item.Step) + 1) + StrDictionary.GetClientDictionaryString(1662355);
                    }
                    else
                    {
                        m_JieArrowList[0].SetActive(false);
                        m_JieNextValueList[0].text = string.Empty;
                    }

                    for (int i = 0; i < 2; ++i)
                    {
                        int index = i + 1;
                        int nType = pre.GetAttrIdList(i);
                        int oldValue = pre.GetAttrValueList(i);
                        int nextValue = equipLevelUp2.GetAttrValueList(i);
                        if (nType != -1)
                        {
                            m_JieAttrNameList[index].gameObject.SetActive(true);
                            m_JieAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                            m_JieAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                            if (oldValue == nextValue)
                            {
                                m_JieArrowList[index].SetActive(false);
                                m_JieNextValueList[index].text = string.Empty;
                            }
                            else
                            {
                                m_JieArrowList[index].SetActive(true);
                                m_JieNextValueList[index].text = UIManager.GetAttrValueTxt(nextValue, (EPropertyType)nType);
                            }
                        }
                        else
                        {
                            m_JieAttrNameList[index].gameObject.SetActive(false);
                        }
                    }
                    for (int i = 0; i < m_JieArrowList.Count; i++)
                    {
                        if (m_JieArrowList[i].activeSelf)
                        {
                            TweenPosition tween = m_JieArrowList[i].GetComponent<TweenPosition>();
                            tween.enabled = false;
                            tween.tweenFactor = 0;
                            tween.enabled = true;
                        }
                    }

                    UpdateCombatPower(ECombatPowerType.Type_ShengJie);

                    // Lights as many stars as GetShengLingStarCount reports for the unit, and
                    // shows the empty marker at the next position.
                    int count = PetData.GetShengLingStarCount(m_Item);
                    InitJieStarCount(count);
                    if (m_Data.Id > 7)
                    {
                        m_SkillRoot.SetActive(true);
                        UpdateShengLingSkill(pre);
                    }
                    else
                    {
                        m_SkillRoot.SetActive(false);
                    }
                    int iNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(pre.ItemId);
                    CItem item = new CItem();
                    item.ItemId = pre.ItemId;
                    item.ItemCount = iNum;
                    item.ItemShowGetPath = true;
                    m_JieNeedItemCtrl.SetNeedCount(pre.ItemCount);
                    m_JieNeedItemCtrl.ChangeItem(item, m_BitNum1);
                    m_JieNeedItemCtrl.SetBtnOnClickNoneBtn();
                    // At five stars the title changes and the TuPo button replaces the step-up
                    // button; below five, the step-up button stays.
                    if (PetData.GetShengLingStarCount(m_Item) == 5)
                    {
                        m_setUpTitleName.text = StrDictionary.GetClientDictionaryString(16028);
                        m_TuPoBtn.SetActive(true);
                    }
                    else
                    {
                        m_setUpTitleName.text = StrDictionary.GetClientDictionaryString(4604);
                        m_StepUpBtn.SetActive(true);
                    }

                    // The TuPo red point follows the item count, while the step red point follows
                    // CanShengLingJie. The two checks are independent.
                    if (iNum < pre.ItemCount)
                    {
                        m_TuPoRedPoint.SetActive(false);
                    }
                    else
                    {
                        m_TuPoRedPoint.SetActive(true);
                    }
                    m_StepRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.PetData.CanShengLingJie(m_Data.Id));
                }
                else //满阶
                {
                    // At full step, the stars, skills and current attribute values still show with
                    // no arrows. Then m_JieRoot is hidden and the full-level marker shown.
                    UpdateCombatPower(ECombatPowerType.Type_ShengJie);
                    int count = PetData.GetShengLingStarCount(m_Item);
                    InitJieStarCount(count);
                    if (m_Data.Id > 7)
                    {
                        m_SkillRoot.SetActive(true);
                        UpdateShengLingSkill(pre);
                    }
                    else
                    {
                        m_SkillRoot.SetActive(false);
                    }
                    m_JieAttrNameList[0].gameObject.SetActive(true);
                    m_JieAttrNameList[0].text = StrDictionary.GetClientDictionaryString(1662354);
                    m_JieAttrValueList[0].text = PetData.GetShengLingJieLvl(m_Item.Step) + StrDictionary.GetClientDictionaryString(1662355);
                    m_JieArrowList[0].SetActive(false);
                    m_JieNextValueList[0].text = string.Empty;
                    for (int i = 0; i < 2; ++i)
                    {
                        int index = i + 1;
                        int nType = pre.GetAttrIdList(i);
                        int oldValue = pre.GetAttrValueList(i);
                        if (nType != -1)
                        {
                            m_JieAttrNameList[index].gameObject.SetActive(true);
                            m_JieAttrNameList[index].text = UITool.GetFormatAttrName(nType, true) + ":";
                            m_JieAttrValueList[index].text = UIManager.GetAttrValueTxt(oldValue, (EPropertyType)nType);
                            m_JieArrowList[index].SetActive(false);
                            m_JieNextValueList[index].text = string.Empty;
                        }
                        else
                        {
                            m_JieAttrNameList[index].gameObject.SetActive(false);
                        }
                    }
                    m_JieRoot.SetActive(false);
                    m_FullLevelObj.SetActive(true);
                }
            }
        }
    }

    //请求神灵阶数提升
    public void StepUpBtnOnClick()
    {
        // Needs both a selected entry and an owned unit; a locked entry shows tip 16017. The cost
        // comes from the row at the current step, for example 203002 at step 2 of entry 3. The
        // request is sent with Type 2, and a missing row returns silently.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        if (m_Data != null)
        {
            if (m_Item == null)
            {
                MessageTipManager.ShowTips(16017);
                return;
            }
            FB_ShengLingLevelUp equipLevelUp = FB_ShengLingLevelUpProvider.Instance.GetDataById(200000 + m_Data.Id * 1000 + m_Item.Step);
            if (equipLevelUp == null)
            {
                return;
            }
            //判断神灵碎片够不够
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(equipLevelUp.ItemId) < equipLevelUp.ItemCount)
            {
                MessageTipManager.ShowTips(11647);
                return;
            }
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            CG_ShengLingLevelUp_Ask levelUp = new CG_ShengLingLevelUp_Ask();
            levelUp.Type = 2;
            levelUp.Id = m_Data.Id;
            NetworkSystem.Instance.SendMessage(levelUp);
        }
    }

    /// <summary>
    /// Each child under m_SkillRoot gets the same row plus its own child index, so child i shows
    /// the row's i-th skill slot.
    /// </summary>
    private void UpdateShengLingSkill(FB_ShengLingLevelUp vData)
    {
        for (int i = 0; i < m_SkillRoot.transform.childCount; i++)
        {
            GameObject child = m_SkillRoot.transform.GetChild(i).gameObject;
            CheckAndAddComp<ShengLingSkillItem>(child).InitShengLingSkill(vData, i);
        }
    }

    /// <summary>
    /// Lights stars 0..n-1 and shows only the empty marker at index n. For n = 2, stars 0 and 1 are
    /// lit, empty marker 2 shows, and the rest are hidden. For n = 0 only empty marker 0 shows; for
    /// n = 5 all stars are lit and no empty marker shows. All star effect roots are hidden at the
    /// end.
    /// </summary>
    private void InitJieStarCount(int nStartCount)
    {
        for (int i = 0; i < m_JieStarList.Count; i++)
        {
            if (i < nStartCount)
            {
                m_JieStarList[i].SetActive(true);
            }
            else
            {
                m_JieStarList[i].SetActive(false);
            }
        }
        for (int i = 0; i < m_JieEmptyStarList.Count; i++)
        {
            if (i == nStartCount)
            {
                m_JieEmptyStarList[i].SetActive(true);
            }
            else
            {
                m_JieEmptyStarList[i].SetActive(false);
            }
        }
        for (int i = 0; i < m_JieStarEffectRoots.Count; i++)
        {
            m_JieStarEffectRoots[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows only the effect root at nIndex and creates the star effect there in group
    /// "UI_shengxing". nIndex must be within 0..4 because it indexes the five roots directly.
    /// </summary>
    private void AddJieStarEffect(int nIndex)
    {
        for (int i = 0; i < m_JieStarEffectRoots.Count; i++)
        {
            if (i == nIndex)
            {
                m_JieStarEffectRoots[i].SetActive(true);
            }
            else
            {
                m_JieStarEffectRoots[i].SetActive(false);
            }
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shengxing_01", m_JieStarEffectRoots[nIndex], 0, "UI_shengxing", 2000);
    }
}
