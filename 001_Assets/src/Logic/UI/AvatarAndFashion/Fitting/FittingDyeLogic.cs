/*
 * Drives a dye panel that recolours one avatar part. Init looks up the skin's first part-colour
 * id, fetches the matching AvatarPartUnit, restores any colour cached on FittingManager, then
 * refreshes the lock text, the cost item, the saved-colour slots and the palette mode. The
 * recommend and custom palette components and the saved slots all write back into the shared
 * AvatarPart through SetPartColor, SetColorLockText and UpdateCostItem. The cost item id and count
 * worked out by UpdateCostItem are what IsDyeItemEnough later checks against the backpack.
 */
using System;
using UnityEngine;
using Shark;
using Games.Item;
using Games.Global;

/// <summary>
/// Holds AvatarPart as the unit being edited; it stays null until Init finds a skin config and part
/// unit.
/// </summary>
public class FittingDyeLogic : ComponentBase
{
    AvatarCustomColor m_AvatarCustomColor;
    AvatarRecommendColor m_AvatarRecommendColor;
    GameObject m_RecommendBtn;
    GameObject m_CustomBtn;
    GameObject m_SavedContainer;
    Transform m_SavedContainerTr;
    UILabel m_UnLockCondition;
    GameObject m_UnLocked;
    UILabel m_AvatarExp;
    UIItemCtrl m_CostItem;
    UILabel m_ItemName;
    public AvatarPartUnit AvatarPart { get; set; }

    public override void Awake()
    {
        InitAtr();

        // Every saved-slot child gets an AvatarColorItem here, so later ComponentFactory lookups
        // on these children can find one.
        for (int i = 0; i < m_SavedContainerTr.childCount; ++i)
        {
            CheckAndAddComp<AvatarColorItem>(m_SavedContainerTr.GetChild(i).gameObject);
        }

        OnEnable();
    }

    /// <summary>
    /// Caches widgets by fixed child paths under this panel and wires the two palette buttons to
    /// SetStatus.
    /// </summary>
    void InitAtr()
    {
        m_AvatarCustomColor = CheckAndAddComp<AvatarCustomColor>(transform.Find("Palette/SetColor/CustomColor").gameObject);
        m_AvatarRecommendColor = CheckAndAddComp<AvatarRecommendColor>(transform.Find("Palette/SetColor/RecommendColor").gameObject);

        m_RecommendBtn = transform.Find("Palette/RecommendBtn").gameObject;
        m_CustomBtn = transform.Find("Palette/CustomBtn").gameObject;

        m_SavedContainer = transform.Find("SaveColorList/Grid").gameObject;
        m_SavedContainerTr = m_SavedContainer.transform;

        m_UnLockCondition = transform.Find("Palette/SetColor/UnLockCondition").GetComponent<UILabel>();
        m_UnLocked = transform.Find("Palette/SetColor/UnLocked").gameObject;

        m_AvatarExp = transform.Find("Palette/AvatarExp").GetComponent<UILabel>();
        m_ItemName = transform.Find("Palette/ItemName").GetComponent<UILabel>();
        m_CostItem = CheckAndAddComp<UIItemCtrl>(transform.Find("Palette/ItemRoot/SquareItemBig").gameObject);

        m_RecommendBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnRecommendBtnClick));
        m_CustomBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCustomBtnClick));
    }
    
    /// <summary>
    /// Read from the player data pool on each access, so it always reflects the current AvatarData
    /// instance.
    /// </summary>
    AvatarData AvatarData => GameManager.gameManager.PlayerDataPool.AvatarData;

    void InitAvatarItemInfo(FittingNode vFittingNode)
    {
    }

    /// <summary>
    /// Clears every saved slot first, then fills slots by index from AvatarPart.ColorList; slots
    /// past the end of the list stay empty.
    /// </summary>
    void InitSavedColors()
    {
        for (int i = 0; i < m_SavedContainerTr.childCount; ++i)
        {
            AvatarColorItem item = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_SavedContainerTr.GetChild(i).gameObject);
            item.SetEmpty();
            item.SetSelect(false);
            item.SetLock(false);
        }

        if (AvatarPart != null)
        {
            for (int i = 0; i < m_SavedContainerTr.childCount; ++i)
            {
                AvatarColorItem item = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_SavedContainerTr.GetChild(i).gameObject);
                if (i < AvatarPart.ColorList.Count)
                {
                    SMDAvatarPartColor Color = AvatarPart.ColorList[i];
                    // A ColorId of -1 marks an empty saved entry; only filled entries get a click
                    // handler and an Id.
                    if (Color.ColorId != -1)
                    {
                        UIEventListener.Get(item.gameObject).onClick = OnSavedColorClick;
                        item.Id = i;
                        item.SetColor(Color.Color);
                        item.HideLabel();
                        // A saved slot shows as selected only while the part's colour still comes
                        // from that index; once ColorOpt is ColorChanged, none is highlighted.
                        if (i == AvatarPart.SelectIndex && AvatarPart.ColorOpt != EColorOptType.ColorChanged)
                        {
                            item.SetSelect(true);
                        }
                        else
                        {
                            item.SetSelect(false);
                        }
                    }
                    else
                    {
                        item.SetEmpty();
                        item.SetSelect(false);
                    }
                }
            }
        }
    }

    public void ClearColorSavedSelect()
    {
        for (int i = 0; i < m_SavedContainerTr.childCount; i++)
        {
            AvatarColorItem item = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_SavedContainerTr.GetChild(i).gameObject);
            item.SetSelect(false);
        }
    }

    /// <summary>
    /// Passing -1 hides the unlock hint; otherwise the hint shows only when FittingTool reports the
    /// colour as still locked.
    /// </summary>
    public void SetColorLockText(int nColorId)
    {
        if(nColorId == -1)
        {
            m_UnLockCondition.gameObject.SetActive(false);
            m_AvatarExp.transform.localPosition = new Vector3(30f, -204f, 0);
            return;
        }

        if (FittingTool.CheckColorUnLocked(nColorId))
        {
            m_UnLockCondition.gameObject.SetActive(false);
            m_AvatarExp.transform.localPosition = new Vector3(30f, -204f, 0);
        }
        else
        {
            m_UnLockCondition.gameObject.SetActive(true);
            m_UnLockCondition.text = GetColorUnlockText(nColorId);
            // With the hint visible, the exp label moves from y -204 to y -179, 25 units higher.
            m_AvatarExp.transform.localPosition = new Vector3(30f, -179f, 0);
        }
    }

    /// <summary>
    /// Builds the unlock hint from the colour's LimitType and LimitValue; returns an empty string
    /// when there is no config or the type is not handled.
    /// </summary>
    string GetColorUnlockText(int nColorId)
    {
        FB_PlayerSkinColor skinColorConfig = FB_PlayerSkinColorProvider.Instance.GetDataById(nColorId);

        if (skinColorConfig != null)
        {
            EAvatarColorOpenType type = (EAvatarColorOpenType)skinColorConfig.LimitType;
            switch (type)
            {
                case EAvatarColorOpenType.EACOT_PLAYER_LEVEL:
                    {
                        return StrDictionary.GetClientDictionaryString_WithNameSex(8805, skinColorConfig.LimitValue);
                    }
                case EAvatarColorOpenType.EACOT_ADVANCED_LEVEL:
                    {
                        // LimitValue is split by 9 into a level and a remainder, e.g. 20 gives
                        // GetAdvancedDataByLevel(3, 2) and 8 gives (1, 8).
                        FB_AdvancedBase advanced = RealmData.GetAdvancedDataByLevel(skinColorConfig.LimitValue / 9 + 1, skinColorConfig.LimitValue % 9);
                        if (advanced != null)
                        {
                            return StrDictionary.GetClientDictionaryString_WithNameSex(8806, advanced.Name);
                        }
                    }
                    break;
                case EAvatarColorOpenType.EACOT_MAIN_UNLOCK:
                    {
                        FB_MissionDictionary mainUnlockConfig = FB_MissionDictionaryProvider.Instance.GetDataById(skinColorConfig.LimitValue);
                        if (mainUnlockConfig != null)
                        {
                            return StrDictionary.GetClientDictionaryString_WithNameSex(8807, mainUnlockConfig.MissionName);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Selecting a filled saved slot makes that index the part's colour and switches ColorOpt to
    /// IndexChanged, which makes UpdateCostItem hide the cost.
    /// </summary>
    public void OnSavedColorClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        AvatarColorItem item = ComponentFactory.Inst.GetComponent<AvatarColorItem>(go);
        // The Id bound check ignores slots whose Id does not fall inside the current ColorList.
        if (item != null && item.Id >= 0 && item.Id < AvatarPart.ColorList.Count)
        {
            SMDAvatarPartColor Color = AvatarPart.ColorList[item.Id];
            if (Color.ColorId != -1)
            {
                AvatarPart.SelectIndex = item.Id;
                AvatarPart.ColorOpt = EColorOptType.IndexChanged;
                UpdateSavedColorSelect();
                SetPartColor(Color.Color);
                // Keeps the custom palette showing the chosen colour and drops any recommended
                // selection, so only the saved slot looks selected.
                m_AvatarCustomColor.OnColorChange(Color.Color);
                m_AvatarRecommendColor.ClearSelect();
                SetColorLockText(-1);
                UpdateCostItem();
            }
        }
    }

    /// <summary>
    /// Highlights the slot whose Id matches AvatarPart.SelectIndex and clears the rest.
    /// </summary>
    void UpdateSavedColorSelect()
    {
        for (int i = 0; i < m_SavedContainerTr.childCount; i++)
        {
            AvatarColorItem item = ComponentFactory.Inst.GetComponent<AvatarColorItem>(m_SavedContainerTr.GetChild(i).gameObject);
            item.SetSelect(item.Id == AvatarPart.SelectIndex);
        }
    }

    public void OnRecommendBtnClick()
    {
        SetStatus(EPaletteStatus.Status_Recommend);
    }

    public void OnCustomBtnClick()
    {
        SetStatus(EPaletteStatus.Status_Custom);
    }

    /// <summary>
    /// The status is stored on FittingManager, and Init passes it back in, so the last palette mode
    /// chosen is reopened next time.
    /// </summary>
    void SetStatus(EPaletteStatus ePaletteStatus)
    {
        FittingManager.Instance.CurrentPaletteStatus = ePaletteStatus;
        switch (ePaletteStatus)
        {
            case EPaletteStatus.Status_Recommend:
                {
                    SetBtnActive(m_RecommendBtn, true);
                    SetBtnActive(m_CustomBtn, false);
                    m_AvatarCustomColor.gameObject.SetActive(false);
                    m_AvatarRecommendColor.gameObject.SetActive(true);
                    // The shown palette is re-initialised with this panel and the current part
                    // each time it is switched to.
                    m_AvatarRecommendColor.Init(this, AvatarPart);                    
                }
                break;
            case EPaletteStatus.Status_Custom:
                {
                    SetBtnActive(m_RecommendBtn, false);
                    SetBtnActive(m_CustomBtn, true);
                    m_AvatarRecommendColor.gameObject.SetActive(false);
                    m_AvatarCustomColor.gameObject.SetActive(true);
                    m_AvatarCustomColor.Init(this, AvatarPart);
                    // Custom mode hides any unlock hint left over from a recommended colour.
                    SetColorLockText(-1);
                }
                break;
        }
        // The sound plays after any status, including one that matches neither case.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Each palette button has IsSelect and IsNormal children, and exactly one of them is shown.
    /// </summary>
    void SetBtnActive(GameObject go, bool bIsActive)
    {
        go.transform.Find("IsSelect").gameObject.SetActive(bIsActive);
        go.transform.Find("IsNormal").gameObject.SetActive(!bIsActive);
    }

    /// <summary>
    /// Writes the packed colour onto the part, then has FittingManager apply the change.
    /// </summary>
    public void SetPartColor(int nColor)
    {
        AvatarPart.Color = nColor;
        FittingManager.Instance.ChangeColor(false);
    }

    public void SetPartCost(int nColorId)
    {
        UpdateCostItem();
    }

    /// <summary>
    /// Resets the cost id and count to -1 and hides the cost widgets first, so every path that
    /// shows no cost leaves IsDyeItemEnough returning true.
    /// </summary>
    public void UpdateCostItem()
    {
        m_nCostItemId = -1;
        m_nCostItemCount = -1;
        m_CostItem.gameObject.SetActive(false);
        m_AvatarExp.gameObject.SetActive(false);
        m_ItemName.gameObject.SetActive(false);

        AvatarPartUnit unit = AvatarPart;
        // A cost is shown only for a changed colour with a real ColorId, a config, and a
        // CostItemID other than -1.
        if (unit != null && unit.ColorOpt == EColorOptType.ColorChanged && unit.ColorId != -1)
        {
            FB_PlayerSkinColor skinColorConfig = FB_PlayerSkinColorProvider.Instance.GetDataById(unit.ColorId);
            if (skinColorConfig != null)
            {
                m_nCostItemId = skinColorConfig.CostItemID;
                m_nCostItemCount = skinColorConfig.CostNum;

                if (m_nCostItemId != -1)
                {
                    m_CostItem.gameObject.SetActive(true);
                    CItem citem = new CItem();
                    citem.ItemId = m_nCostItemId;
                    // The shown count is what the backpack currently holds, and the need count is
                    // CostNum, so the item control can compare the two.
                    citem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(citem.ItemId);
                    m_CostItem.SetNeedCount(m_nCostItemCount);
                    m_CostItem.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList(2902));
                    m_CostItem.SetBtnOnClickNoneBtn();

                    m_ItemName.gameObject.SetActive(true);
                    UIManager.SetLabel(m_ItemName, citem.GetName());
                    UIManager.SetLabelColorByQuality(m_ItemName, citem.GetQuality());

                    // Exp is shown only when positive, e.g. AvatarExp 5 reads "+5".
                    m_AvatarExp.gameObject.SetActive(skinColorConfig.AvatarExp > 0);
                    if (skinColorConfig.AvatarExp > 0)
                    {
                        UIManager.SetLabel(m_AvatarExp, "+" + skinColorConfig.AvatarExp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the backpack again at call time against the count stored by UpdateCostItem, e.g.
    /// holding 2 with 3 needed returns false.
    /// </summary>
    public bool IsDyeItemEnough()
    {
        if (m_nCostItemId == -1)
        {
            return true;
        }

        return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_nCostItemId) >= m_nCostItemCount;
    }

    public void OnResetClick()
    {
        AvatarData.Reset();
    }

    public void OnHelpBtnClick()
    {
        string content = StrDictionary.GetClientDictionaryString(8802);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(8803), content, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Does nothing when no skin config exists for the node id, leaving AvatarPart as it was.
    /// </summary>
    public void Init(EDyeType eDyeType, FittingNode vFittingNode)
    {
        FB_PlayerSkinBase skinConfig = FB_PlayerSkinBaseProvider.Instance.GetDataById(vFittingNode.Id);
        if (skinConfig != null)
        {
            m_nSelectPartId = skinConfig.GetPartColorIDList(0);
            AvatarPart = GameManager.gameManager.PlayerDataPool.AvatarData.GetAvatarPartUnit(skinConfig.ID, m_nSelectPartId);
            // A CacheColor other than -1 means a colour was saved on FittingManager; it is copied
            // into the part and the cache is then cleared, so it is applied only once.
            if (FittingManager.Instance.CacheColor != -1)
            {
                if (AvatarPart != null)
                {
                    AvatarPart.ColorId = FittingManager.Instance.CacheColorId;
                    AvatarPart.ColorOpt = (EColorOptType)FittingManager.Instance.CacheColorOpt;
                    AvatarPart.Color = FittingManager.Instance.CacheColor;
                    // For the Eyes fitting type the restored colour is also pushed through
                    // SetPartColor so FittingManager applies it.
                    if (FittingManager.Instance.CurrentFittingType == EFittingType.Eyes)
                    {
                        SetPartColor(FittingManager.Instance.CacheColor);
                    }
                }

                FittingManager.Instance.CacheColor = -1;
            }

            SetColorLockText(-1);
            UpdateCostItem();

            InitSavedColors();
            SetStatus(FittingManager.Instance.CurrentPaletteStatus);
        } 
    }

    /// <summary>
    /// Id taken from the first entry of the skin's part-colour id list; -1 until Init runs.
    /// </summary>
    int m_nSelectPartId = -1;
    /// <summary>
    /// Cost item id from UpdateCostItem; -1 means no cost.
    /// </summary>
    public int m_nCostItemId = -1;
    int m_nCostItemCount = -1;
}
