/*
 * Runs the pet equipment compound screen: the player picks a target from a two-level menu, fills
 * three material slots, and sends a compound request whose result comes back as an event. Init
 * stores the category list and calls InitScrollView, which builds the main entries and clicks the
 * first one. That click fills the sub grid and clicks its first entry, and SubTableItemOnClick
 * loads the target and calls SetRightInfo, which refreshes the material icon, the rate and the
 * slots. CompoundBtnOnClick checks the target, the shortage flag and the slot count before going
 * through Continue to ConfirmCompound. The server's reply is handled by UpdateCompoundResult,
 * which shares m_targetCommonItem, m_rate and the slot contents with those methods.
 */
using UnityEngine;
using System;
using System.Collections;
using Games.GlobeDefine;
using System.Text;

using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// Widgets are bound by index in SetAttributes during Awake, so any inspector values in the public
/// fields below are overwritten.
/// </summary>
public class PetEquipCompoundPanel : ComponentBase
{
    #region Components
    public UILabel m_successfulLabel;
    public UIItemCtrl m_leftItemCtrl_1;
    /// <summary>
    /// Shows the selected target item; SetRightInfo also stores this control in the player data
    /// pool.
    /// </summary>
    public ShenShouItemCtrl m_tgtItemCtrl;
    /// <summary>
    /// Lock overlay shown instead of the material icon when the target is not of quality 6.
    /// </summary>
    public GameObject m_leftLock_1;
    /// <summary>
    /// Template cloned into the main grid through NGUITools.GetChild, with itemRoot01 as its pool.
    /// </summary>
    public GameObject m_prfbMainTableItem;
    public GameObject m_prfbSubTableItem;
    /// <summary>
    /// Holds the success, failure and follow-up result effects.
    /// </summary>
    public GameObject m_effectContainer;
    /// <summary>
    /// Effect container 2 belongs to the material icon; containers 3 to 5 belong to slots 1 to 3 in
    /// ConfirmCompound.
    /// </summary>
    GameObject m_effectContainer2;
    GameObject m_effectContainer3;
    GameObject m_effectContainer4;
    GameObject m_effectContainer5;
    #endregion
    #region Containr
    public GameObject m_bottomInfoContainer;

    public GameObject m_compoundPanel;
    public GameObject m_emptyPanel;
    #endregion

    #region Pet Equip Slot
    /// <summary>
    /// The three material slots; a compound is only sent when all three hold an item.
    /// </summary>
    public PetEquipItemInfo m_equipItemInfo_1;
    public PetEquipItemInfo m_equipItemInfo_2;
    public PetEquipItemInfo m_equipItemInfo_3;
    # endregion
    #region Type Table
    public UIScrollView m_newScrollView;
    public UIGrid m_mainGrid;
    public UIGrid m_subGrid;
    #endregion
    /// <summary>
    /// Pool roots created once in SetAttributes and handed to HideChildren and GetChild with their
    /// grids.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    EquipTipsUILogic equipTips;
    UILabel targetItemName;
    UITable tipsTabel;
    ////////////////////////////////////
    List<FB_ItemCompoundType> m_itemCompoundTypeList = null;


    /// <summary>
    /// Main entry that was clicked last, or null until the first click; it stays set while its
    /// entry is collapsed.
    /// </summary>
    PetEquipTypeItem m_curMainTableItem = null;
    PetEquipSubTableItem m_curSubTableItem = null;

    Games.Item.CItemContainer m_backPack = null;
    /// <summary>
    /// True when the backpack holds less of the first required material than the target needs;
    /// cleared for targets that need no material.
    /// </summary>
    bool m_bIsMaterialShortage = false;

    InlayData m_inlayData;
    /// <summary>
    /// Read from the player data pool on every access instead of being cached.
    /// </summary>
    ShenShouData ShenShouData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ShenShouData;
        }
    }
    int m_equipPoint = 0;
    int m_targetItemId = 0;

    /// <summary>
    /// Config row of the selected sub entry; null until one is clicked, or when the config has no
    /// row for its ID.
    /// </summary>
    FB_ShenShouEquipBase m_targetCommonItem;
    /// <summary>
    /// True for quality 6 targets, which also need a backpack material shown in m_leftItemCtrl_1.
    /// </summary>
    private bool m_bIsGoldEquip = false;

    /// <summary>
    /// Vertical offset that places the sub grid under the selected main entry.
    /// </summary>
    int m_yOffset = -76;

    BaseAttr m_mainPlayerAttr;
    private const int OPEN_GOLD_EQUIP_LEVEL = 350;

    /// <summary>
    /// Either 0 or 100 after UpdateRate; Continue asks for confirmation when it is below 100.
    /// </summary>
    int m_rate = 0;
    ScrollviewItemFit m_autoSelect;
    /// <summary>
    /// Captured in Awake before any spring movement, so InitScrollView can reset to it and
    /// CheckExpand can offset from it.
    /// </summary>
    Vector3 m_orgScrollViewPos;
    /// <summary>
    /// Handle of the WaitForNormalCZEffect coroutine, kept so it can be stopped before it restarts
    /// and when the panel is disabled.
    /// </summary>
    Coroutine PlayEffectEndCor;

    private const int INTRO_SOUND_ID = 22021;

    /// <summary>
    /// SetAttributes has to run first because it assigns m_newScrollView, which is read next.
    /// OnEnable is then called directly to register the event handlers.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        m_orgScrollViewPos = m_newScrollView.transform.localPosition;
        OnEnable();

    }

    /// <summary>
    /// The mapping rests on the order of the attribute list, so reordering the prefab's list
    /// changes which widget each field gets. It also wires the compound, one-key and intro buttons
    /// and the slot clicks, and creates the two pool roots once.
    /// </summary>
    void SetAttributes()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1609);
        AttributeList attr = GetAttrList();
        m_successfulLabel = attr.m_lstGameObj[0].GetComponent<UILabel>();
        m_leftItemCtrl_1 = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[1]);
        m_tgtItemCtrl = CheckAndAddComp<ShenShouItemCtrl>(attr.m_lstGameObj[2]);
        m_leftLock_1 = attr.m_lstGameObj[3];

        m_prfbMainTableItem = attr.m_lstGameObj[6];
        m_prfbSubTableItem = attr.m_lstGameObj[7];
        m_effectContainer = attr.m_lstGameObj[8];
        m_bottomInfoContainer = attr.m_lstGameObj[9];

        m_compoundPanel = attr.m_lstGameObj[10];
        m_emptyPanel = attr.m_lstGameObj[11];

        m_equipItemInfo_1 = CheckAndAddComp<PetEquipItemInfo>(attr.m_lstGameObj[13]);
        m_equipItemInfo_2 = CheckAndAddComp<PetEquipItemInfo>(attr.m_lstGameObj[14]);
        m_equipItemInfo_3 = CheckAndAddComp<PetEquipItemInfo>(attr.m_lstGameObj[15]);

        m_newScrollView = attr.m_lstGameObj[16].GetComponent<UIScrollView>();
        m_mainGrid = attr.m_lstGameObj[17].GetComponent<UIGrid>();
        m_subGrid = attr.m_lstGameObj[18].GetComponent<UIGrid>();

        equipTips = CheckAndAddComp<EquipTipsUILogic>(attr.m_lstGameObj[22]);
        targetItemName = attr.m_lstGameObj[23].GetComponent<UILabel>();
        tipsTabel = attr.m_lstGameObj[24].GetComponent<UITable>();
        m_effectContainer2 = attr.m_lstGameObj[25];
        m_effectContainer3 = attr.m_lstGameObj[26];
        m_effectContainer4 = attr.m_lstGameObj[27];
        m_effectContainer5 = attr.m_lstGameObj[28];

        attr.m_lstGameObj[19].GetComponent<UIButton>().onClick.Add(new EventDelegate(CompoundBtnOnClick));
        attr.m_lstGameObj[20].GetComponent<UIButton>().onClick.Add(new EventDelegate(OneKeyBtnOnClick));
        attr.m_lstGameObj[21].GetComponent<UIButton>().onClick.Add(new EventDelegate(IntroBtnOnClick));
        // Assigning onClick replaces any earlier listener on the slot instead of adding another
        // one.
        UIEventListener.Get(m_equipItemInfo_1.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_2.gameObject).onClick = EquipItemInfoOnClick;
        UIEventListener.Get(m_equipItemInfo_3.gameObject).onClick = EquipItemInfoOnClick;
        CheckAndAddComp<PetEquipTypeItem>(m_prfbMainTableItem);
        CheckAndAddComp<PetEquipSubTableItem>(m_prfbSubTableItem);

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    /// <summary>
    /// Only an empty slot opens the selection list; clicking a filled slot only plays the click
    /// sound.
    /// </summary>
    private void EquipItemInfoOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        PetEquipItemInfo itemInfo = CheckAndAddComp<PetEquipItemInfo>(vGo);
        if (itemInfo == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.BUTTON_CLICK, 1.0f);
        if (itemInfo.GetState() == (int)PetEquipItemInfo.EState.Empty)
        {
            Singleton<TipsManager>.Instance.ShowSelectListTips(this, itemInfo);
        }
    }
    /// <summary>
    /// Compares by reference, so a different object with the same data does not count as being in a
    /// slot.
    /// </summary>
    public bool IsThisEquipInSlot(SMDShenShouItem vCItem)
    {
        if (m_equipItemInfo_1.m_CItem == vCItem)
        {
            return true;
        }
        if (m_equipItemInfo_2.m_CItem == vCItem)
        {
            return true;
        }
        if (m_equipItemInfo_3.m_CItem == vCItem)
        {
            return true;
        }
        return false;
    }


    enum ERightPanelState
    {
        Empty,
        Compound,
    }

    /// <summary>
    /// Makes the empty panel and the compound panel mutually exclusive.
    /// </summary>
    void SetRightPanelState(ERightPanelState eState)
    {
        switch (eState)
        {
            case ERightPanelState.Empty:
                m_emptyPanel.SetActive(true);
                m_compoundPanel.SetActive(false);
                break;
            case ERightPanelState.Compound:
                m_emptyPanel.SetActive(false);
                m_compoundPanel.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Joins "11" with MenPai, StarNum, a two-digit equip point, a two-digit PinJie and Quality,
    /// then parses the text. Example: MenPai 2, StarNum 3, point 5, PinJie 10, Quality 6 gives
    /// "112305106". The format only sets minimum widths, so wider values lengthen the text, and
    /// text above int range makes int.Parse throw OverflowException.
    /// </summary>
    int MakeItemId(int nEquipPoint, FB_EquipCompoundType vEquipCompoundType, int nPinJie)
    {
        int nItemId = int.Parse(string.Format("11{0:D1}{1:D1}{2:D2}{3:D2}{4:D1}",
            vEquipCompoundType.MenPai,
            vEquipCompoundType.StarNum,
            nEquipPoint,
            nPinJie,
            vEquipCompoundType.Quality
            ));
        return nItemId;
    }

    /// <summary>
    /// Depends on m_mainPlayerAttr, which Init assigns.
    /// </summary>
    int GetPlayerLevel()
    {
        return m_mainPlayerAttr.Level;
    }
    int m_BitNum = -1;
    /// <summary>
    /// Null data leaves the panel as it is. Below level 330 both right panels are hidden, a tip is
    /// shown and the list is not stored. Otherwise the shortage flag is reset, the bottom info
    /// stays hidden until UpdateRate runs, and the menu is rebuilt.
    /// </summary>
    public void Init(List<FB_ItemCompoundType> data)
    {
        if (data == null)
        {
            return;
        }
        m_mainPlayerAttr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
        if (GetPlayerLevel() < FUN_OPEN_LEVEL)
        {
            m_compoundPanel.SetActive(false);
            m_emptyPanel.SetActive(false);
            MessageTipManager.ShowTips((int)ScriptStrCode.SSCID_EQUIP_COMPOUND_LEVEL_LIMIT);
            return;
        }
        m_itemCompoundTypeList = data;
        m_bIsMaterialShortage = false;
        m_bottomInfoContainer.SetActive(false);
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;

        InitScrollView();
    }

    /// <summary>
    /// Linear scan of the required ID list; true on the first match.
    /// </summary>
    bool IsMaterialMatch(FB_ItemCompoundBase vItemCompoundBase, int nItemId)
    {
        for (int i = 0; i < vItemCompoundBase.RequireIDListLength; i++)
        {
            if (vItemCompoundBase.GetRequireIDList(i) == nItemId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns 3 for any type.
    /// </summary>
    int GetSubItemCount(FB_EquipCompoundType vType)
    {
        return 3;
    }
    /// <summary>
    /// Clears both selections, hides the pooled children and springs the list back to its starting
    /// position with strength 1000. Each main entry is named after its index and routes clicks
    /// through MainTabSound. An empty list builds no entries and selects nothing.
    /// </summary>
    void InitScrollView()
    {
        m_curMainTableItem = null;
        m_curSubTableItem = null;
        NGUITools.HideChildren(m_mainGrid, itemRoot01, (int)ERepositionType.InitState);
        NGUITools.HideChildren(m_subGrid, itemRoot02, (int)ERepositionType.InitState);
        SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos, 1000);
        GameObject mainItemObj = null;
        GameObject mainTableItem01 = null;

        for (int i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType data = m_itemCompoundTypeList[i];
            mainItemObj = NGUITools.GetChild(m_mainGrid.gameObject, itemRoot01, m_prfbMainTableItem);
            mainItemObj.SetActive(true);
            mainItemObj.name = i.ToString();
            PetEquipTypeItem mainItem = CheckAndAddComp<PetEquipTypeItem>(mainItemObj);
            // Index is later used by CheckExpand and ShiftMainDiamondTypeItemPosit to find the
            // entry's position in the grid.
            mainItem.Index = i;
            mainItem.Selected = false;
            mainItem.SetBgState(false);
            // Every main entry is set to have a sub menu, so the arrow is never hidden here.
            mainItem.IsSingle = false;
            if (mainItem.IsSingle)
            {
                mainItem.m_arrow.SetActive(false);
            }
            mainItem.m_itemCompoundType = data;
            mainItem.SetName(data.Name);
            UIEventListener.Get(mainItemObj).onClick = MainTabSound;
            if (mainTableItem01 == null)
            {
                mainTableItem01 = mainItemObj;
            }
        }
        //grid自动排序
        m_mainGrid.Reposition();
        //默认点击第一个菜单
        if (mainTableItem01 != null)
        {
            MainTableItemOnClick(mainTableItem01);
        }
    }

    /// <summary>
    /// Handles three cases. Clicking the selected current entry collapses it. Clicking the current
    /// entry while it is collapsed reopens it without refilling the sub grid. Clicking any other
    /// entry deselects the old one, selects the new one, moves the sub grid under it, refills it
    /// and clicks its first sub entry.
    /// </summary>
    void MainTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        if (null != m_curMainTableItem && true == m_curMainTableItem.Selected && m_curMainTableItem.gameObject == vGo && m_curMainTableItem.IsSingle == false)
        {
            m_curMainTableItem.Selected = false;
            m_curMainTableItem.SetBgState(true);

            m_subGrid.gameObject.SetActive(false);
            // Repositioning the main grid after hiding the sub grid closes the gap that the shift
            // had opened.
            m_mainGrid.Reposition();
        }
        else if (null != m_curMainTableItem && m_curMainTableItem.gameObject == vGo && m_curMainTableItem.IsSingle == false)
        {
            m_curMainTableItem.Selected = true;
            m_curMainTableItem.SetBgState(true);
            m_subGrid.gameObject.SetActive(true);
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
            CheckExpand();
        }
        else
        {
            if (m_curMainTableItem != null)
            {
                m_curMainTableItem.Selected = false;
                m_curMainTableItem.SetBgState(false);
                if (m_curMainTableItem.IsSingle == false)
                {
                    m_subGrid.gameObject.SetActive(false);
                }
            }
            m_curMainTableItem = CheckAndAddComp<PetEquipTypeItem>(vGo);
            m_curMainTableItem.Selected = true;
            m_curMainTableItem.SetBgState(true);
            // Repositioning comes before reading the entry's position, so the sub grid is placed
            // against the entry's settled position.
            m_mainGrid.Reposition();
            if (m_curMainTableItem.IsSingle == false)
            {
                m_subGrid.gameObject.SetActive(true);
                m_subGrid.transform.localPosition = m_curMainTableItem.transform.localPosition + new Vector3( 0, m_yOffset );
                List<int> lstItemId = GetMenuItemIdList(m_curMainTableItem);
                FillSubGrid(lstItemId, true);
                CheckExpand();
            }
        }
    }

    void MainTabSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.BUTTON_CLICK, 1.0f);
        MainTableItemOnClick(go);
    }
    /// <summary>
    /// Scrolls only for entries at index 4 and above, by Index minus 2 rows. Example: Index 5 gives
    /// 5 - 3 + 1 = 3, so the list moves up 3 cell heights with a slow strength of 5.
    /// </summary>
    void CheckExpand()
    {
        if (m_curMainTableItem != null && m_curMainTableItem.Index >= 4)
        {
            int index = m_curMainTableItem.Index - 3 + 1;
            SpringPanel.Begin(m_newScrollView.gameObject, m_orgScrollViewPos + new Vector3(0, index * m_mainGrid.cellHeight), 5);
        }
    }
    /// <summary>
    /// Repositioning resets every entry first; when expanding, the entries after the current one
    /// are pushed down by the sub grid's child count times its cell height, plus 6. Example: 3
    /// children with cellHeight 50 move them down by 156. This relies on m_curMainTableItem, not on
    /// the parameter.
    /// </summary>
    void ShiftMainDiamondTypeItemPosit(PetEquipTypeItem vTypeItem, bool bExpand)
    {
        m_subGrid.Reposition();
        m_mainGrid.Reposition();
        if (bExpand == true)
        {
            for (int i = m_curMainTableItem.Index + 1; i < m_mainGrid.transform.childCount; i++)
            {
                Transform trans = m_mainGrid.transform.GetChild(i);
                trans.localPosition += new Vector3(0, -1 * m_subGrid.transform.childCount * m_subGrid.cellHeight - 6);
            }
        }
    }
    /// <summary>
    /// Reads compound IDs in order until the first -1, which ends the list early. Returns an empty
    /// list when nothing is selected.
    /// </summary>
    List<int> GetMenuItemIdList(PetEquipTypeItem vTypeItem)
    {
        List<int> lstItemId = new List<int>();
        if (m_curMainTableItem == null)
        {
            return lstItemId;
        }
        int nItemId = -1;
        for (int i = 0; i < m_curMainTableItem.m_itemCompoundType.CompoundIDListLength; i++)
        {
            nItemId = m_curMainTableItem.m_itemCompoundType.GetCompoundIDList(i);
            if (nItemId == -1)
            {
                break;
            }
            lstItemId.Add(nItemId);
        }
        return lstItemId;
    }


    /// <summary>
    /// Reuses pooled sub items. The first one is clicked only when the refill comes from a main
    /// entry click. m_curMainTableItem must not be null here.
    /// </summary>
    void FillSubGrid(List<int> lstItemId, bool bIsMainBtnOnClick)
    {
        NGUITools.HideChildren(m_subGrid, itemRoot02, (int)ERepositionType.InitState);
        for (int i = 0; i < lstItemId.Count; i++)
        {
            GameObject subItemObj = NGUITools.GetChild(m_subGrid.gameObject, itemRoot02, m_prfbSubTableItem);
            InitSubGridItem(subItemObj, lstItemId, i, false);
        }
        m_subGrid.Reposition();
        //默认模拟点击第一个
        if (bIsMainBtnOnClick && m_subGrid.transform.childCount > 0)
        {
            SubTableItemOnClick(m_subGrid.transform.GetChild(0).gameObject);
        }
        if (m_curMainTableItem.Selected == true)
        {
            ShiftMainDiamondTypeItemPosit(m_curMainTableItem, true);
        }
    }
    const int FUN_OPEN_LEVEL = 330;
    /// <summary>
    /// Example: PinJie 9 gives 330 + 2 * 50 = 430; PinJie 8 gives 380.
    /// </summary>
    int GetUnLockLevel(int nPinJie)
    {
        return FUN_OPEN_LEVEL + ((nPinJie - 9 + 1) * 50);
    }

    string GetTipsParam( int nLevel, bool bIsNeedPrefix )
    {
        return Utils.GetLvlString(nLevel, bIsNeedPrefix);
    }
    /// <summary>
    /// Resets the selection and stores the ID. The name is set only when the config has a row for
    /// that ID.
    /// </summary>
    void InitSubGridItem(GameObject vGo, List<int> lstItemId, int nIndex, bool bAbountToUnlock)
    {
        if (vGo == null)
        {
            return;
        }
        vGo.SetActive(true);//始终显示
        UIEventListener.Get(vGo).onClick = SubTableItemSound;
        PetEquipSubTableItem itemInfo = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        itemInfo.Selected = false;
        itemInfo.Index = nIndex;
        itemInfo.ItemId = lstItemId[nIndex];
        FB_ShenShouEquipBase data = FB_ShenShouEquipBaseProvider.Instance.GetDataById(lstItemId[nIndex]);
        if (data !=  null)
        {
            itemInfo.SetName(data.Name);
        }
    }
    /// <summary>
    /// Does not clear the previous selection; SubTableItemOnClick does that first.
    /// </summary>
    void SetSubSelctedItem(GameObject vGo)
    {
        m_curSubTableItem = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        m_curSubTableItem.Selected = true;
    }

    /// <summary>
    /// Empties all three slots whatever the flag is.
    /// </summary>
    void ClearRightEquipInfo(bool bIsGold)
    {
        m_equipItemInfo_1.SetSate(PetEquipItemInfo.EState.Empty);
        m_equipItemInfo_2.SetSate(PetEquipItemInfo.EState.Empty);
        m_equipItemInfo_3.SetSate(PetEquipItemInfo.EState.Empty);
    }



    int GetPutInEquipCount()
    {
        int nCount = 0;
        if (m_equipItemInfo_1.m_CItem != null)
        {
            nCount++;
        }
        if (m_equipItemInfo_2.m_CItem != null)
        {
            nCount++;
        }
        if (m_equipItemInfo_3.m_CItem != null)
        {
            nCount++;
        }
        return nCount;
    }
    /// <summary>
    /// The rate is all or nothing: three filled slots give 100 and fewer give 0. The label is a
    /// dictionary prefix followed by the rate and "%". The bottom info container is shown the first
    /// time this runs after Init.
    /// </summary>
    public void UpdateRate()
    {
        if (m_bottomInfoContainer.activeSelf == false)
        {
            m_bottomInfoContainer.SetActive(true);
        }
        StringBuilder sb = new StringBuilder();
        int nPutInEquipCount = GetPutInEquipCount();
        sb.Append(StrDictionary.GetClientDictionaryString(1667063));
        m_rate = 0;
        if (nPutInEquipCount >= 3)
        {
            m_rate = 100;
        }
        else
        {
            m_rate = 0;
        }
        sb.Append(m_rate);
        sb.Append("%");
        m_successfulLabel.text = sb.ToString();
        sb = null;
    }
    /// <summary>
    /// Also runs on Event_UpdateCompoundMaterial. It returns early when there is no target or the
    /// material icon is hidden, which is the case for targets below quality 6. Only the first
    /// required material and its count are shown, with have and need drawn in two colours.
    /// </summary>
    void UpdateMaterial()
    {
        if (m_targetCommonItem == null)
        {
            return;
        }
        if (m_leftItemCtrl_1.gameObject.activeSelf == false)
        {
            return;
        }

        FB_ItemCompoundBase vItemCompoundBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_targetCommonItem.ID);
        if (vItemCompoundBase == null)
        {
            return;
        }
        CItem item = null;
        item = new CItem();
        item.ItemId = vItemCompoundBase.GetRequireIDList(0);
        int hasCount = m_backPack.GetItemCountByDataId(item.ItemId);
        int needCount = vItemCompoundBase.GetRequireNumList(0);
        bool insufficient = hasCount < needCount;
        // The icon shows the bound version when bound copies would have to be used.
        item.BindFlag = !CheckUseUnBindMaterial(item.ItemId, needCount);
        m_leftItemCtrl_1.ChangeItem(item, m_BitNum);
        m_leftItemCtrl_1.SetBtnOnClickNoneBtnAndNoneGetPath();
        UIManager.SetItemNumLabelByTowColor(m_leftItemCtrl_1.m_ItemCount, hasCount, needCount);

        m_bIsMaterialShortage = insufficient;
    }
    /// <summary>
    /// Quality 6 shows the material icon and its effect and refreshes the counts; other qualities
    /// show the lock and clear the shortage flag. Every call then empties the slots, so the rate
    /// drops to 0. The target display uses m_targetCommonItem, which matches the argument in both
    /// callers.
    /// </summary>
    void SetRightInfo(FB_ShenShouEquipBase vCommonItem)
    {
        if (vCommonItem == null)
        {
            return;
        }
        m_bIsGoldEquip = vCommonItem.Quality == 6;
        if (m_bIsGoldEquip == true)
        {
            if (m_leftLock_1.activeSelf == true)
            {
                m_leftLock_1.SetActive(false);
            }
            if (m_leftItemCtrl_1.gameObject.activeSelf == false)
            {
                m_leftItemCtrl_1.gameObject.SetActive(true);
            }
            m_effectContainer2.SetActive(true);
            UpdateMaterial();
        }
        else
        {
            m_bIsMaterialShortage = false;
            if (m_leftLock_1.activeSelf == false)
            {
                m_leftLock_1.SetActive(true);
            }
            if (m_leftItemCtrl_1.gameObject.activeSelf)
            {
                m_leftItemCtrl_1.gameObject.SetActive(false);
            }
            m_effectContainer2.SetActive(false);
        }
        ClearRightEquipInfo(m_bIsGoldEquip);
        UpdateRate();
        SyncAllBreathing();
        m_tgtItemCtrl.SetItem(m_targetCommonItem.ID);
        m_tgtItemCtrl.SetItemOnClick(m_targetCommonItem.ID);
        targetItemName.text = Utils.GetFellowNameColor(vCommonItem.Quality) + vCommonItem.Name;

        // The pool fields are set before equipTips is initialised with no item, so the tips read
        // this control rather than a stale tip item.
        GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl = m_tgtItemCtrl;
        GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = null;
        equipTips.InitShenShou(false, -1, null, true);
        tipsTabel.Reposition();

    }
    /// <summary>
    /// True when unbound copies alone cover the need, or when there are no bound copies at all.
    /// Examples: need 5, unbound 3, bound 2 gives false; unbound 3, bound 0 gives true, even though
    /// the stock is short.
    /// </summary>
    bool CheckUseUnBindMaterial(int nItemId, int nNeedCount)
    {
        if (m_backPack.GetUnBindItemCountByDataId(nItemId) >= nNeedCount)
        {
            return true;
        }
        if (m_backPack.GetBindItemCountByDataId(nItemId) > 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Clicking the sub entry that is already selected does nothing. Otherwise it loads the target,
    /// rebuilds the right side (which empties the slots) and removes leftover compound effects. It
    /// then stops any pending re-enable coroutine and turns the diamond effect back on.
    /// </summary>
    void SubTableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        PetEquipSubTableItem itemInfo = CheckAndAddComp<PetEquipSubTableItem>(vGo);
        if (itemInfo == null)
        {
            return;
        }
        if (m_curSubTableItem != null && m_curSubTableItem.Selected == true && m_curSubTableItem.gameObject == vGo)
        {
            return;
        }
        if (m_curSubTableItem != null && m_curSubTableItem.Selected == true)
        {
            m_curSubTableItem.Selected = false;
        }

        SetSubSelctedItem(vGo);
        m_targetItemId = itemInfo.ItemId;
        m_targetCommonItem = FB_ShenShouEquipBaseProvider.Instance.GetDataById(itemInfo.ItemId);
        // If the config has no row, SetRightInfo returns early but the compound panel is still
        // shown.
        SetRightInfo(m_targetCommonItem);
        SetRightPanelState(ERightPanelState.Compound);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);

        if (PlayEffectEndCor != null) StartCoroutineManager.inst.StopCor(PlayEffectEndCor);

        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);




    }
    void SubTableItemSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.BUTTON_CLICK, 1.0f);
        SubTableItemOnClick(go);
    }
    /// <summary>
    /// Checks run in this order: target chosen, material sufficient, all three slots filled. The
    /// last two show the same tip.
    /// </summary>
    public void CompoundBtnOnClick()
    {
        if (m_targetCommonItem == null)
        {
            MessageTipManager.ShowTips((int)ScriptStrCode.SSCID_NOT_CHOOSE_EQUIP);
            return;
        }
        if (m_bIsMaterialShortage == true)
        {
            MessageTipManager.ShowTips((int)ScriptStrCode.SSCID_COMPOUND_MATERIAL_LESS);
            return;
        }
        if (GetPutInEquipCount() < 3)
        {
            MessageTipManager.ShowTips((int)ScriptStrCode.SSCID_COMPOUND_MATERIAL_LESS);
            return;
        }
        Continue();

    }


    /// <summary>
    /// Sends the GUIDs of the filled slots in slot order and plays an effect on each of them and on
    /// the material icon. All effects go into one group, so RemoveByGroupName can clear them
    /// together. The reply arrives through Event_UpdateEquipCompoundResult.
    /// </summary>
    void ConfirmCompound()
    {
        CG_NewCompound_Ask msg = new CG_NewCompound_Ask();
        msg.ItemId = m_targetCommonItem.ID;
        msg.IsEquipCompound = false;
        if (m_equipItemInfo_1.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_1.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer3, 0, COMPOUND_EFFECT_NAME2, 1600);
        }
        if (m_equipItemInfo_2.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_2.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer4, 0, COMPOUND_EFFECT_NAME2, 1600);

        }
        if (m_equipItemInfo_3.m_CItem != null)
        {
            msg.MaterialEquip.Add(m_equipItemInfo_3.m_CItem.Guid);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer5, 0, COMPOUND_EFFECT_NAME2, 1600);
        }

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, m_effectContainer2, 0, COMPOUND_EFFECT_NAME2, 1600);

        NetworkSystem.Instance.SendMessage(msg);
    }

    private const string COMPOUND_EFFECT_NAME1 = ("WSUIeffect/WS_UI_hecheng_02");
    private const string COMPOUND_EFFECT_NAME2 = ("WSUIeffect/WS_UI_hecheng_01");
    private const string COMPOUND_EFFECT_NAME3 = ("WSUIeffect/WS_UI_hecheng_shibai_01");
    private const string COMPOUND_EFFECT_NAME4 = ("WSUIeffect/WS_UI_hecheng_03");

    /// <summary>
    /// OK on the dialog calls ConfirmCompound; Cancel does nothing.
    /// </summary>
    void Continue()
    {
        if (m_rate < 100)
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1548, m_rate), "", ConfirmCompound, Cancle);
            return;
        }
        ConfirmCompound();
    }
    void Cancle() { }
    /// <summary>
    /// SetRightInfo runs first, which empties the slots and recounts the material for both
    /// outcomes. On success with an unknown result ID, it returns before any effect plays.
    /// Otherwise it hides the diamond effect while the follow-up effect plays for 1666 ms, and the
    /// coroutine turns it back on afterwards.
    /// </summary>
    void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
    {
        SetRightInfo(m_targetCommonItem);
        if (vMsg.Result)
        {
            var item = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vMsg.ItemId);
            if (item == null)
            {
                return;
            }
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, m_effectContainer, 0, COMPOUND_EFFECT_NAME1, 2700);
            CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, false);

            EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);

            // Stopping the old coroutine keeps an earlier timer from turning the effect back on
            // partway through the new one.
            if (PlayEffectEndCor != null) StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME4, m_effectContainer, 0, COMPOUND_EFFECT_NAME4, 1666);

            PlayEffectEndCor = StartCoroutineManager.inst.StartCoroutine(WaitForNormalCZEffect());

            GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundType.EQUIP_SPLIT, 1.0f);


        }
        else
        {
            EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, m_effectContainer, 0, COMPOUND_EFFECT_NAME3, 2800);
        }
    }

    /// <summary>
    /// The 1.666 second wait matches the 1666 ms lifetime given to the follow-up effect.
    /// </summary>
    public IEnumerator WaitForNormalCZEffect()
    {
        yield return new WaitForSeconds(1.666f);
        CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCzEffectActive, true);
    }
    /// <summary>
    /// Fills only empty slots, in slot order, from the candidate list; the index moves on only when
    /// a slot is filled. Example: two candidates with slot 1 already filled puts candidate 0 in
    /// slot 2 and candidate 1 in slot 3.
    /// </summary>
    public void OneKeyBtnOnClick()
    {
        List<SMDShenShouItem> lstEquipItem = PetSelectEquipListPanel.GetEquipList(this, true);
        if (lstEquipItem.Count == 0)
        {
            MessageTipManager.ShowTips((int)ScriptStrCode.SSCID_NO_EQUIP_IN_BACKPACK);
            return;
        }
        int nIndex = 0;

        if (m_equipItemInfo_1.GetState() == (int)PetEquipItemInfo.EState.Empty)
        {
            m_equipItemInfo_1.SetSate(PetEquipItemInfo.EState.Item, lstEquipItem[nIndex++]);
        }
        if (nIndex < lstEquipItem.Count)
        {
            if (m_equipItemInfo_2.GetState() == (int)PetEquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_2.SetSate(PetEquipItemInfo.EState.Item, lstEquipItem[nIndex++]);
            }
        }
        if (nIndex < lstEquipItem.Count)
        {
            if (m_equipItemInfo_3.GetState() == (int)PetEquipItemInfo.EState.Empty)
            {
                m_equipItemInfo_3.SetSate(PetEquipItemInfo.EState.Item, lstEquipItem[nIndex++]);
            }
        }
        UpdateRate();
        SyncAllBreathing();
    }

    /// <summary>
    /// The sound plays even when nothing is selected. Category 501 gets one help text and every
    /// other category gets the other.
    /// </summary>
    public void IntroBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(INTRO_SOUND_ID, 1.0f);
        if (m_curMainTableItem == null)
        {
            return;
        }
        string title = StrDictionary.GetClientDictionaryString(1554);
        string infoStr = string.Empty;
        if (m_curMainTableItem.m_itemCompoundType.ID == 501)
        {
            infoStr = StrDictionary.GetClientDictionaryString(1563);
        }
        else
        {
            infoStr = StrDictionary.GetClientDictionaryString(1564);
        }

        HelpTipsUI.OpenWaitBox(infoStr, title, NGUIText.Alignment.Left, 0);
    }


    /// <summary>
    /// A main entry must have been selected, or this throws NullReferenceException.
    /// </summary>
    public FB_ItemCompoundType GetEquipCompoundType()
    {
        return m_curMainTableItem.m_itemCompoundType;
    }
    /// <summary>
    /// A sub entry must have been selected, or this throws NullReferenceException.
    /// </summary>
    public int GetPinJie()
    {
        return m_curSubTableItem.PinJie;
    }

    /// <summary>
    /// Called after slot contents change, so the three slot animations stay in step.
    /// </summary>
    public void SyncAllBreathing()
    {
        m_equipItemInfo_1.SyncBreathing();
        m_equipItemInfo_2.SyncBreathing();
        m_equipItemInfo_3.SyncBreathing();
    }

    /// <summary>
    /// Awake also calls this, so registration happens as soon as the panel exists.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);
    }
    /// <summary>
    /// Besides unregistering, it clears every compound effect group and stops the re-enable
    /// coroutine, so nothing fires after the panel is hidden.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateEquipCompoundResult, UpdateCompoundResult);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCompoundMaterial, UpdateMaterial);

        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME4);

        if (PlayEffectEndCor != null) StartCoroutineManager.inst.StopCor(PlayEffectEndCor);



    }
    /// <summary>
    /// Runs the same cleanup as OnDisable.
    /// </summary>
    public override void OnDestroy()
    {
        this.OnDisable();
    }
}
