/*
 * Lists backpack equipment that fits a ShenZhuang compound slot, and puts the picked item into
 * that slot. RoleShenZhuangHeChengPanel calls Init with the slot's item info; Init builds the
 * candidates through the static GetShenZhuangEquipList and creates one row per item. A click
 * remembers the row, asks for confirmation only for bound items, then writes the item into the
 * slot and closes. The filter has three paths. Types other than ShenZhuangEquip and
 * ShenZhuangStepUp need the exact required id. ShenZhuangEquip uses MenPai, tier, quality and star
 * rules. ShenZhuangStepUp needs a five-star item one tier below the target.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Games.LogicObj;
using GCGame;
using Shark;
using UnityEngine;

public class SelectShenZhuangEquipListPanel : ComponentBase
{
    private UIScrollView m_scrollView;

    private UIGrid m_grid;

    private GameObject m_prfbTableItem;

    private CItemContainer m_backPack;

    private UISprite m_BG;

    private GameObject itemRoot01;

    public CItem m_equipInfo;

    /// <summary>
    /// Slot that receives the chosen item; Init sets it and ConfirmPutIn writes to it.
    /// </summary>
    private ShenZhuangHeChengItemInfo m_equipItemInfo;

    /// <summary>
    /// Row last clicked, remembered for the argument-less OK and Cancel callbacks.
    /// </summary>
    private EquipTableItem m_currentTableItem;

    private UILabel m_TittleLab;

    public override void Awake()
    {
        SetAttributes();
    }

    /// <summary>
    /// Widgets are looked up by position in the attribute list, so these indices must match the
    /// prefab's list order.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_scrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_prfbTableItem = attrList.m_lstGameObj[7];
        m_BG = attrList.m_lstSprite[0];
        attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        CheckAndAddComp<EquipTableItem>(m_prfbTableItem);
        attrList.m_lstGameObj[6].SetActive(value: false);
        m_BG.height = 390;
        m_TittleLab = attrList.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(3100006);
        // The empty node is created only once per component.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(482);
    }

    private void OnCloseFinished()
    {
        gameObject.SetActive(value: false);
    }

    /// <summary>
    /// Static: it reads only the compound panel and the backpack, never this panel's fields.
    /// Non-equipment items are skipped first.
    /// </summary>
    public static List<CItem> GetShenZhuangEquipList(RoleShenZhuangHeChengPanel vCompoundPanel, bool bExlusiveBindEquip)
    {
        List<CItem> list = new List<CItem>();
        FB_EquipCompoundTypeShenZhuang equipCompoundType = vCompoundPanel.GetEquipCompoundType();
        int pinJie = vCompoundPanel.GetPinJie();
        ShenZhuangEquipTypeItem.EEquipType equipType = vCompoundPanel.GetEquipType();
        FB_ItemCompoundBase itemCompoundBase = vCompoundPanel.GetItemCompoundBase();
        vCompoundPanel.GetItemCompoundType();
        FB_CommonItem targetCommonItem = vCompoundPanel.GetTargetCommonItem();
        // Attribute row of the target item. Its Component decides the slot group and its JieLvl
        // drives the step-up rule.
        FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(targetCommonItem.Id);
        List<CItem> itemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        int i = 0;
        for (int count = itemList.Count; i < count; i++)
        {
            if (!itemList[i].IsEquipMent())
            {
                continue;
            }
            // With the flag set, ShenZhuangEquip compounds skip items whose attribute row has an
            // RMBAttribute of 0 or more. Items with no attribute row stay.
            if (bExlusiveBindEquip && equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
            {
                FB_EquipAttr dataById2 = FB_EquipAttrProvider.Instance.GetDataById(itemList[i].ItemId);
                if (dataById2 != null && dataById2.RMBAttribute > -1)
                {
                    continue;
                }
            }
            // Any other type matches only by the required id at position 1 of the recipe, with no
            // further checks. A null recipe admits nothing.
            if (equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip && equipType != ShenZhuangEquipTypeItem.EEquipType.ShenZhuangStepUp)
            {
                if (itemCompoundBase != null && itemList[i].ItemId == itemCompoundBase.GetRequireIDList(1))
                {
                    CheckAddShenZhuangEquip(list, vCompoundPanel, itemList[i]);
                }
                continue;
            }
            // Slot group check for both remaining types. A target with component 0 or 3 needs a
            // candidate with 0 or 3; any other target needs 1, 4, 5, 6 or 7. For example, target 1
            // with candidate 2 is skipped.
            if ((dataById.Component == 0 || dataById.Component == 3) && itemList[i].GetEquipAttrTab.Component != 0 && itemList[i].GetEquipAttrTab.Component != 3 || (dataById.Component != 0 && dataById.Component != 3 && itemList[i].GetEquipAttrTab.Component != 1 && itemList[i].GetEquipAttrTab.Component != 4 && itemList[i].GetEquipAttrTab.Component != 5 && itemList[i].GetEquipAttrTab.Component != 6 && itemList[i].GetEquipAttrTab.Component != 7))
            {
                continue;
            }
            // ShenZhuangEquip also checks MenPai (MenPaiRequire integer-divided by 10) and tier.
            // ShenZhuangStepUp ignores both and instead needs a 5-star quality 5 item whose JieLvl
            // is one below the target's, e.g. target JieLvl 8 takes a JieLvl 7 item.
            if (equipType == ShenZhuangEquipTypeItem.EEquipType.ShenZhuangEquip)
            {
                if (itemList[i].GetCommonItemTab.MenPaiRequire / 10 == equipCompoundType.MenPai && pinJie == itemList[i].GetEquipAttrTab.JieLvl)
                {
                    // A quality 5 target takes a quality 5 item with one star fewer: StarNum 4
                    // takes a 3-star item. A quality 6 target takes a 5-star quality 5 item.
                    if (equipCompoundType.Quality == 5)
                    {
                        if (equipCompoundType.StarNum - 1 == itemList[i].StartCount && itemList[i].GetQuality() == 5)
                        {
                            CheckAddShenZhuangEquip(list, vCompoundPanel, itemList[i]);
                        }
                    }
                    else if (equipCompoundType.Quality == 6 && itemList[i].GetQuality() == 5 && itemList[i].StartCount == 5)
                    {
                        CheckAddShenZhuangEquip(list, vCompoundPanel, itemList[i]);
                    }
                }
            }
            else if (itemList[i].StartCount == 5 && dataById.JieLvl - 1 == itemList[i].GetEquipAttrTab.JieLvl && itemList[i].GetQuality() == 5)
            {
                CheckAddShenZhuangEquip(list, vCompoundPanel, itemList[i]);
            }
        }
        // Descending item id order, as in the other select lists.
        list.Sort((CItem x, CItem y) => y.ItemId - x.ItemId);
        return list;
    }

    /// <summary>
    /// Leaves out an item the parent already holds in a slot.
    /// </summary>
    private static void CheckAddShenZhuangEquip(List<CItem> lst, RoleShenZhuangHeChengPanel vParent, CItem vCItem)
    {
        if (!vParent.IsThisEquipInSlot(vCItem))
        {
            lst.Add(vCItem);
        }
    }

    /// <summary>
    /// Must run after Awake. Each call rebuilds the rows from the current backpack and passes
    /// false, so the bound-item exclusion is off here.
    /// </summary>
    public void Init(RoleShenZhuangHeChengPanel vParent, ShenZhuangHeChengItemInfo vEquipItemInfo)
    {
        m_equipItemInfo = vEquipItemInfo;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        List<CItem> shenZhuangEquipList = GetShenZhuangEquipList(vParent, false);
        NGUITools.HideChildren(m_grid, itemRoot01);
        int i = 0;
        for (; i < shenZhuangEquipList.Count; i++)
        {
            GameObject child = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem);
            child.SetActive(value: true);
            // A row without an EquipTableItem stays visible but gets no handler and no item.
            EquipTableItem equipTableItem = CheckAndAddComp<EquipTableItem>(child);
            if (!(equipTableItem == null))
            {
                equipTableItem.Selected = false;
                UIEventListener.Get(child).onClick = TableItemOnClick;
                equipTableItem.Init(shenZhuangEquipList[i]);
            }
        }
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // An empty result leaves the panel open with a tip.
        if (shenZhuangEquipList.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
        }
        // Clears only the temporary list; the rows keep their own item references.
        shenZhuangEquipList.Clear();
    }

    private void TableItemOnClick(GameObject vGo)
    {
        if (!(vGo == null))
        {
            EquipTableItem tableItem = CheckAndAddComp<EquipTableItem>(vGo);
            if (tableItem == null)
            {
                return;
            }
            m_currentTableItem = tableItem;
            string clientDictionaryString = StrDictionary.GetClientDictionaryString(1546);
            // A bound item goes through the OK/Cancel box; Cancel only closes and leaves the slot
            // unchanged.
            if (IsEquipBind(m_currentTableItem.m_equipInfo))
            {
                MessageBoxLogic.OpenOKCancelBox(clientDictionaryString, string.Empty, ConfirmPutIn, CanelPutIn);
            }
            else
            {
                ConfirmPutIn();
            }
        }
    }

    private bool IsEquipBind(CItem vCItem)
    {
        return vCItem.BindFlag;
    }

    /// <summary>
    /// Sets the shared PlayerDataPool flag, fills the slot with the remembered row's item, then
    /// closes.
    /// </summary>
    private void ConfirmPutIn()
    {
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = true;
        m_equipItemInfo.SetSate(ShenZhuangHeChengItemInfo.EState.Item, m_currentTableItem.m_equipInfo);
        CloseBtnOnClick();
    }

    private void CanelPutIn()
    {
        CloseBtnOnClick();
    }
}
