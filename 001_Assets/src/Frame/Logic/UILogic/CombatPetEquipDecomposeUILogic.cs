/*
 * Builds and runs a decomposition window for war-pet equipment. It lays every bag equipment item
 * into a fixed grid of slots and preselects the items that pass the current quality and component
 * filters. The player can toggle those picks, and the chosen guids are sent to the server. Awake
 * restores both filter values from player preferences, and a filter button click saves them back
 * and rebuilds the grid and the score label. m_SelectStateDic and m_SelectItemList are shared
 * selection state that InitDecomposePanel rebuilds together and item clicks keep in step. A
 * success event rebuilds the grid, plays feedback and closes the window two seconds later.
 */
using Cross;
using System;
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;
public class CombatPetEquipDecomposeUILogic : ComponentBase {
    UILabel m_TipLabel;
    UILabel m_MoneyLabel;
    UILabel m_DecomposeMaskLabel;
    UILabel m_ComponentSelectLabel;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    GameObject m_DecomposeMaskPanel;
    GameObject m_ComponentSelectPanel;
    GameObject m_ItemPrefab;
    UIButton m_DecomposeBtn;
    GameObject itemRoot01;
    GameObject m_Arrow;
    GameObject m_ArrowOpened;
    GameObject m_Arrow2;
    GameObject m_ArrowOpened2;
    GameObject m_DecomposeEffectPoint;
    /// <summary>
    /// Used both as the effect resource path suffix and as the effect's key when it is created.
    /// </summary>
    string DECOMPOSE_EFFECT_NAME = "WS_UI_jieyuan_06_fenjie";
    /// <summary>
    /// Quality cap for preselection; -1 means no cap and shows string 1662112 on the mask label.
    /// The default 2 is replaced by the saved preference in Awake.
    /// </summary>
    int MaskQuily = 2;
    /// <summary>
    /// Compared against EEquipComponentType values to choose which pieces are preselected and which
    /// label text is shown.
    /// </summary>
    int ComponentQuily = (int)EEquipComponentType.All;
    /// <summary>
    /// Keyed by slot index, which is also the slot GameObject's name. Only slots holding an item
    /// get an entry, so clicks on blank slots find no key and change nothing.
    /// </summary>
    Dictionary<int, bool> m_SelectStateDic = new Dictionary<int, bool>();
    /// <summary>
    /// Kept in the order items were selected; this order is the order of guids sent in OnDecompose.
    /// </summary>
    List<SMDWarPetEquipData> m_SelectItemList = new List<SMDWarPetEquipData>();
    bool m_AutoDecomposeFlag;
    /// <summary>
    /// Fixed number of grid slots built on every rebuild; sorted items past this count get no slot.
    /// </summary>
    const int BAGCOUNT = 504;
    WarPetData WarPetData {
        get {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }
    /// <summary>
    /// Binds fields by fixed positions in the inspector lists, so these indices must match the
    /// prefab's list order.
    /// </summary>
    void InitInspector() {
        var px = GetAttrList();
        List<GameObject> lgo = px.m_lstGameObj;
        List<UILabel> llbl = px.m_lstLabel;
        List<UIButton> lbtn = px.m_lstUIButton;
        m_TipLabel = llbl[0];

        m_MoneyLabel = llbl[1];

        m_DecomposeMaskLabel = llbl[2];

        m_ComponentSelectLabel = llbl[3];

        m_ScrollView = lgo[0].GetComponent<UIScrollView>();
        m_Grid = lgo[1].GetComponent<UIGrid>();
        m_DecomposeMaskPanel = lgo[2];
        m_ItemPrefab = lgo[3];

        m_Arrow = lgo[8];

        m_ArrowOpened = lgo[9];

        m_DecomposeEffectPoint = lgo[10];

        m_ComponentSelectPanel = lgo[14];
        m_Arrow2 = lgo[19];

        m_ArrowOpened2 = lgo[20];

        m_DecomposeBtn = lbtn[0];

        // Empty child node passed to the grid helpers in InitDecomposePanel; it is created only
        // once.
        if (itemRoot01 == null) {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }


        lbtn[0].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
        lbtn[1].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lbtn[2].onClick.Add(new EventDelegate(OnShowDecomposeMaskPanelBtnClick));
        lbtn[3].onClick.Add(new EventDelegate(OnCloseDecomposeMaskPanelBtnClick));
        lbtn[4].onClick.Add(new EventDelegate(OnShowComponentSelectPanelBtnClick));
        lbtn[5].onClick.Add(new EventDelegate(OnCloseComponentSelectPanelBtnClick));




        // All quality options share one handler, which reads the new cap from the clicked object's
        // name, so each of these objects must be named with an integer.
        UIEventListener.Get(lgo[4]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[5]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[6]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[7]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[11]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[12]).onClick = OnDecomposeMaskBtnClick;
        UIEventListener.Get(lgo[13]).onClick = OnDecomposeMaskBtnClick;
        // Component options follow the same rule: the object name must parse to an
        // EEquipComponentType value.
        UIEventListener.Get(lgo[15]).onClick = OnComponentSelectBtnClick;
        UIEventListener.Get(lgo[16]).onClick = OnComponentSelectBtnClick;
        UIEventListener.Get(lgo[18]).onClick = OnComponentSelectBtnClick;




    }

    /// <summary>
    /// InitInspector must come first because every later line uses the bound fields. OnEnable and
    /// Start are called directly, so event registration and the first grid build both happen inside
    /// Awake.
    /// </summary>
    public override void Awake() {
        InitInspector();
        // Saved preferences replace the field defaults before the first grid build reads them.
        if (MaskQuily != PlayerPreferenceData.CombatPetEquipDecomposeQualityMask)
        {
            MaskQuily = PlayerPreferenceData.CombatPetEquipDecomposeQualityMask;
        }
        if (ComponentQuily != PlayerPreferenceData.CombatPetEquipDecomposeComponentMask) {
            ComponentQuily = PlayerPreferenceData.CombatPetEquipDecomposeComponentMask;
        }

        m_DecomposeMaskPanel.SetActive(false);
        m_ComponentSelectPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
        m_Arrow2.SetActive(false);
        m_ArrowOpened2.SetActive(true);
        m_TipLabel.text = StrDictionary.GetClientDictionaryString(30010016);
        OnEnable();
        Start();
    }

    void Start() {
        InitDecomposePanel();
        UpdateMoneyLabel();
    }

    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CombatPetEquipDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable() {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CombatPetEquipDecomposeSuccess, OnDecomposeSuccess);
    }
    public override void OnDestroy() {
        m_TipLabel = null;

        m_MoneyLabel = null;

        m_DecomposeMaskLabel = null;

        m_ComponentSelectPanel = null;

        m_ScrollView = null;

        m_Grid = null;

        m_DecomposeMaskPanel = null;

        m_ItemPrefab = null;

        m_DecomposeBtn = null;

        itemRoot01 = null;

        m_SelectStateDic.Clear();

        m_SelectItemList.Clear();

        OnDisable();
    }

    /// <summary>
    /// Rebuilds first so the decomposed items leave the grid, then plays the effect at
    /// m_DecomposeEffectPoint and starts the delayed close.
    /// </summary>
    void OnDecomposeSuccess() {
        InitDecomposePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, m_DecomposeEffectPoint, 0, DECOMPOSE_EFFECT_NAME, 2000);
        AddAndProcessCoroutine(CloseUI());
    }

    /// <summary>
    /// Runs as a coroutine; after the two-second wait it goes through the same close path as the
    /// close button.
    /// </summary>
    IEnumerator CloseUI() {
        yield return new WaitForSeconds(2f);
        OnCloseBtnClick();
    }


    /// <summary>
    /// Hides all slots and clears both selection collections, then creates or reuses one node per
    /// slot and names it after its index. Filled slots are preselected when CanDecomposeUnit is
    /// non-negative. The money label is not refreshed here, so callers call UpdateMoneyLabel
    /// afterwards.
    /// </summary>
    void InitDecomposePanel() {
        NGUITools.HideChildren(m_Grid, itemRoot01);
        m_SelectStateDic.Clear();
        m_SelectItemList.Clear();
        List<SMDWarPetEquipData> lSelectItems = GetDecomposeItemList();
        int oSelectCount = lSelectItems.Count;
        for (int count = 0; count < BAGCOUNT; count++) {
            GameObject oItemNode = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
            oItemNode.name = count.ToString();
            // With 3 items, slots 0 to 2 are bound to items and slots 3 to 503 are reset to empty.
            // A blank slot keeps any click listener from an earlier build, but that listener has
            // no effect.
            if (count < oSelectCount) {
                var uiLogic = CheckAndAddComp<CombatPetItemCtrl>(oItemNode);
                if (uiLogic != null) {
                    SMDWarPetEquipData oUnit = lSelectItems[count];
                    if (CanDecomposeUnit(oUnit) < 0) {
                        ResetDecomposeUnit(count, oItemNode.transform, oUnit, false);
                    } else {
                        ResetDecomposeUnit(count, oItemNode.transform, oUnit, true);
                    }
                    UIEventListener.Get(oItemNode).onClick = OnDecomposeItemClick;
                }
            } else {
                CombatPetItemCtrl uiLogic = CheckAndAddComp<CombatPetItemCtrl>(oItemNode);
                if (uiLogic == null) {
                    return;
                }
                uiLogic.SetItem(null, -1, -1, null, false);
                uiLogic.SetSelect(false);
                uiLogic.IsShowBtn(false);
                uiLogic.IsEquiped(false);
                uiLogic.SetBtnOnCkickNone();
            }
        }
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        // The cap label shows either the no-cap text or the quality name of MaskQuily.
        if (MaskQuily == -1) {
            UIManager.SetLabel(m_DecomposeMaskLabel, StrDictionary.GetClientDictionaryString(1662112));
        } else {
            UIManager.SetLabel(m_DecomposeMaskLabel, StrDictionary.GetClientDictionaryString(1663027, Utils.GetQualityName(MaskQuily)));
        }

        // Any other ComponentQuily value leaves the component label unchanged.
        switch (ComponentQuily) {
            case (int)EEquipComponentType.All:
                UIManager.SetLabel(m_ComponentSelectLabel, StrDictionary.GetClientDictionaryString(1662112));
                break;
            case (int)EEquipComponentType.Weapon:
                UIManager.SetLabel(m_ComponentSelectLabel, StrDictionary.GetClientDictionaryString(1662151));
                break;
            case (int)EEquipComponentType.Ornament:
                UIManager.SetLabel(m_ComponentSelectLabel, StrDictionary.GetClientDictionaryString(2020003));

                break;
        }
    }


    /// <summary>
    /// Enables decompose only when something is selected. It then sums the score the selection
    /// returns: each item's table Exp plus, for strengthen level L, LevelUpExp from rows
    /// 1000*Component+1 through 1000*Component+L. Example: Component 2 at level 3 reads rows 2001,
    /// 2002 and 2003. An item with no table row or a negative Exp adds nothing, not even its
    /// levels.
    /// </summary>
    void UpdateMoneyLabel() {
        m_DecomposeBtn.isEnabled = m_SelectItemList.Count != 0;
        var moneyCount = 0;

        //计算返回强化分
        SMDWarPetEquipData unit = null;
        FB_WarPetEquip tabData = null;
        for (int i = 0; i < m_SelectItemList.Count; i++) {
            unit = m_SelectItemList[i];
            if (unit == null) {
                continue;
            }
            tabData = FB_WarPetEquipProvider.Instance.GetDataById(unit.TabId);
            if (tabData == null) {
                continue;
            }
            var tabExp = tabData.Exp;
            if (tabExp < 0) {
                continue;
            }

            moneyCount += tabExp;

            if (unit.StrengthenLevel <= 0) {
                continue;
            }
            for (int j = 1; j <= unit.StrengthenLevel; j++) {
                var levelUpTabData = FB_WarPetEquipLevelUpProvider.Instance.GetDataById(
                    (int)1000 * unit.Component + j);
                if (levelUpTabData != null) {
                    moneyCount += levelUpTabData.LevelUpExp;
                }
            }
        }

        // Each pooled builder is recycled right after ToString, before the next Get.
        var strBuilder = MyStrBuilder.Get();
        if (moneyCount > 0) {
            strBuilder.Append("+");
            strBuilder.Append(moneyCount);
        }
        // Empty when the sum is 0, so the label then shows only the current score.
        var plusText = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        strBuilder = MyStrBuilder.Get();

        strBuilder.Append(GameManager.gameManager.PlayerDataPool.WarPetData.EquipStrengthenScore);
        strBuilder.Append(ChatTool.SetTextColor("[5FFFB9]", plusText));
        var realText = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        UIManager.SetLabel(m_MoneyLabel, ChatTool.SetTextColor("[FBFFFF]", realText));
    }

    /// <summary>
    /// Binds the item to the slot for the currently selected pet and records its selection state.
    /// Dictionary.Add throws on a repeated index, so each slot may be reset only once after
    /// m_SelectStateDic is cleared.
    /// </summary>
    void ResetDecomposeUnit(int index, Transform trans, SMDWarPetEquipData vUnit, bool bSelect) {
        CombatPetItemCtrl uiLogic = CheckAndAddComp<CombatPetItemCtrl>(trans.gameObject);
        if (uiLogic == null) {
            return;
        }
        uiLogic.SetItem(vUnit, GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectPetGuid, vUnit.Component, null, false);
        uiLogic.SetSelect(bSelect);
        uiLogic.IsShowBtn(false);
        uiLogic.IsEquiped(false);
        uiLogic.SetBtnOnCkickNone();
        m_SelectStateDic.Add(index, bSelect);
        if (bSelect) {
            m_SelectItemList.Add(vUnit);
        }
    }

    /// <summary>
    /// Returns -1 to leave an item unselected and 1 to preselect it. An item without a table row is
    /// never preselected.
    /// </summary>
    int CanDecomposeUnit(SMDWarPetEquipData vUnit) {
        FB_WarPetEquip equipBaseInfo = FB_WarPetEquipProvider.Instance.GetDataById(vUnit.TabId);
        if (equipBaseInfo == null) {
            return -1;
        }
        // The quality cap applies only to pieces with Component > 0. Example: with cap 2, a
        // quality-3 item with Component 1 is rejected, while a quality-3 item with Component -1
        // passes this step.
        if (ComponentQuily != (int)EEquipComponentType.Ornament) {
            if (equipBaseInfo.Quality > MaskQuily && MaskQuily != -1) {
                if (equipBaseInfo.Component > 0) {
                    return -1;
                }
            }
        } else {
            // Under the ornament filter, every piece with Component > 0 is rejected, whatever its
            // quality.
            if (equipBaseInfo.Component > 0) {
                return -1;
            }
        }
        if (equipBaseInfo.Component > 0 && equipBaseInfo.Component < 6 && ComponentQuily == (int)EEquipComponentType.Ornament) {
            return -1;
        }
        // Under the weapon filter, Component -1 items are rejected.
        if (equipBaseInfo.Component == -1 && ComponentQuily == (int)EEquipComponentType.Weapon) {
            return -1;
        }
        // For slotted pieces, the item is compared with what the selected pet wears in the same
        // component. If the pet is not found, the item passes.
        if (equipBaseInfo.Component > 0) {
            var curPet = WarPetData.GetWarPetUnitByGuid(GameManager.gameManager.PlayerDataPool.WarPetEquipCurSelectPetGuid);
            if (curPet != null) {
                SMDWarPetEquipData curEquip = null;
                FB_WarPetEquip tab = null;
                for (int i = 0; i < curPet.EquipedList.Count; i++) {
                    tab = FB_WarPetEquipProvider.Instance.GetDataById(curPet.EquipedList[i].TabId);
                    if (tab != null && tab.Component == equipBaseInfo.Component) {
                        curEquip = curPet.EquipedList[i];
                        break;
                    }
                }
                // No equipped piece in that component means the item is not preselected.
                if (curEquip == null) {
                    return -1;
                }
                // A different item with higher combat than the worn piece is kept out; an equal or
                // lower one is preselected, and so is the worn item itself.
                if (curEquip.Guid != vUnit.Guid && WarPetData.GetEquipCombat(curEquip) < WarPetData.GetEquipCombat(vUnit)) {
                    return -1;
                }
            }
        }
        return 1;
    }


    /// <summary>
    /// Sorts a copy, so WarPetData.BagEquipList keeps its own order.
    /// </summary>
    List<SMDWarPetEquipData> GetDecomposeItemList() {
        List<SMDWarPetEquipData> temList = new List<SMDWarPetEquipData>();
        temList.AddRange(WarPetData.BagEquipList);
        temList.Sort(SortBagItem);
        return temList;
    }

    /// <summary>
    /// Does nothing with an empty selection; otherwise it asks for confirmation first when
    /// IsShowMessageBox finds a valuable item.
    /// </summary>
    public void OnDecomposeBtnClick() {
        if (m_SelectItemList.Count == 0) {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bool bIsShowMessageBox = IsShowMessageBox();
        if (bIsShowMessageBox) {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(30010017), null, () => {
                OnDecompose();
            });
        } else {
            OnDecompose();
        }
    }

    /// <summary>
    /// True when any selected item has table quality above 3 and Component &gt; 0.
    /// </summary>
    bool IsShowMessageBox() {
        for (int i = 0; i < m_SelectItemList.Count; i++) {
            FB_WarPetEquip tabBaseData = FB_WarPetEquipProvider.Instance.GetDataById(m_SelectItemList[i].TabId);
            if (tabBaseData != null && tabBaseData.Quality > 3 && tabBaseData.Component > 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only sends the request. The grid changes when the success event arrives and
    /// OnDecomposeSuccess runs.
    /// </summary>
    void OnDecompose() {
        List<long> guidsList = new List<long>();
        for (int i = 0; i < m_SelectItemList.Count; i++) {
            long guid = m_SelectItemList[i].Guid;
            guidsList.Add(guid);
        }
        var millitaryDecompose = new CG_DecomposeWarPetEquip();
        millitaryDecompose.DecomposeList.AddRange(guidsList);
        NetworkSystem.Instance.SendMessage(millitaryDecompose);
    }
    /// <summary>
    /// Also reached from CloseUI after a successful decompose.
    /// </summary>
    public void OnCloseBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(601);
    }

    public void OnShowDecomposeMaskPanelBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        m_DecomposeMaskPanel.SetActive(true);
        m_Arrow.SetActive(true);
        m_ArrowOpened.SetActive(false);
    }

    public void OnCloseDecomposeMaskPanelBtnClick() {
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
    }

    /// <summary>
    /// Closes the dropdown even when the name does not parse. A parsed value becomes the cap, is
    /// saved, and rebuilds the grid, which discards the player's manual picks.
    /// </summary>
    public void OnDecomposeMaskBtnClick(GameObject go) {
        m_DecomposeMaskPanel.SetActive(false);
        m_Arrow.SetActive(false);
        m_ArrowOpened.SetActive(true);
        int index = -1;
        if (!int.TryParse(go.name, out index)) {
            return;
        }
        MaskQuily = index;
        PlayerPreferenceData.CombatPetEquipDecomposeQualityMask = MaskQuily;
        InitDecomposePanel();
        UpdateMoneyLabel();
    }

    public void OnShowComponentSelectPanelBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        m_ComponentSelectPanel.SetActive(true);
        m_Arrow2.SetActive(true);
        m_ArrowOpened2.SetActive(false);
    }

    public void OnCloseComponentSelectPanelBtnClick() {
        m_ComponentSelectPanel.SetActive(false);
        m_Arrow2.SetActive(false);
        m_ArrowOpened2.SetActive(true);
    }

    /// <summary>
    /// Same flow as the quality options: the parsed name becomes the component filter, is saved,
    /// and triggers a full rebuild and label refresh.
    /// </summary>
    public void OnComponentSelectBtnClick(GameObject go) {
        m_ComponentSelectPanel.SetActive(false);
        m_Arrow2.SetActive(false);
        m_ArrowOpened2.SetActive(true);
        int index = -1;
        if (!int.TryParse(go.name, out index)) {
            return;
        }
        ComponentQuily = index;
        PlayerPreferenceData.CombatPetEquipDecomposeComponentMask = ComponentQuily;
        InitDecomposePanel();
        UpdateMoneyLabel();
    }

    /// <summary>
    /// Maps the slot name back to its index and flips that slot's state. The item read from the
    /// slot is added to the selection or removed at its first match. The label refreshes even when
    /// nothing was toggled.
    /// </summary>
    public void OnDecomposeItemClick(GameObject go) {
        int index = -1;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (int.TryParse(go.name, out index) && m_SelectStateDic.ContainsKey(index)) {
            bool state = m_SelectStateDic[index];
            var uiLogic = CheckAndAddComp<CombatPetItemCtrl>(go);
            if (uiLogic != null) {
                uiLogic.SetSelect(!state);
                m_SelectStateDic[index] = !state;
                SMDWarPetEquipData aUnit = uiLogic.Item;
                if (m_SelectStateDic[index]) {
                    m_SelectItemList.Add(aUnit);
                } else {
                    m_SelectItemList.Remove(aUnit);
                }
            }

        }
        UpdateMoneyLabel();
    }

    /// <summary>
    /// Items with no table row sort after the others. The rest order by table quality high to low,
    /// then item Component low to high, then strengthen level high to low, then table Component low
    /// to high. Example: a quality-4 item comes before a quality-3 one whatever its other fields
    /// are.
    /// </summary>
    int SortBagItem(SMDWarPetEquipData vItem1, SMDWarPetEquipData vItem2) {
        FB_WarPetEquip equipInfo1 = FB_WarPetEquipProvider.Instance.GetDataById(vItem1.TabId);
        if (equipInfo1 == null) {
            return 1;
        }
        FB_WarPetEquip equipInfo2 = FB_WarPetEquipProvider.Instance.GetDataById(vItem2.TabId);
        if (equipInfo2 == null) {
            return -1;
        }
        if (equipInfo1.Quality != equipInfo2.Quality) {
            if (equipInfo1.Quality > equipInfo2.Quality) {
                return -1;
            } else {
                return 1;
            }
        }

        if (vItem1.Component != vItem2.Component) {
            if (vItem1.Component > vItem2.Component) {
                return 1;
            } else {
                return -1;
            }
        }

        if (vItem1.StrengthenLevel != vItem2.StrengthenLevel) {
            if (vItem1.StrengthenLevel > vItem2.StrengthenLevel) {
                return -1;
            } else {
                return 1;
            }
        }

        if (equipInfo1.Component != equipInfo2.Component) {
            if (equipInfo1.Component > equipInfo2.Component) {
                return 1;
            } else {
                return -1;
            }
        }
        return 0;
    }
}
