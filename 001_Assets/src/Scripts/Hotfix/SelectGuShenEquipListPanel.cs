/*
 * Shows the GuShen bag items that can fill a slot of a GuShen compound, and puts the clicked one
 * into that slot. Init stores the parent panel and the slot, builds the list through the static
 * GetEquipList, and fills one row per item. Clicking a row fills the slot at once, with no bind
 * prompt. The parent then refreshes its rate and its breathing effects before this panel closes.
 * GetEquipList keeps only bag units whose Id equals the recipe's required id and which the parent
 * does not already hold in a slot.
 */
using System;
using System.Collections.Generic;
using Zenvalor.GuildWar;
using Shark;
using UnityEngine;

public class SelectGuShenEquipListPanel : ComponentBase
{
    private UIScrollView m_scrollView;

    private UIGrid m_grid;

    private GameObject m_prfbTableItem;

    private Games.Item.CItemContainer m_backPack;

    private UISprite m_BG;

    private GameObject itemRoot01;

    public Games.Item.CItem m_equipInfo;

    private GuShenEquipItemInfo m_equipItemInfo;

    /// <summary>
    /// Kept from Init because ConfirmPutIn calls back into the parent after the slot is filled.
    /// </summary>
    private GuShenEquipCompoundPanel m_parentPanel;

    private GuShenEquipTableItem m_currentTableItem;

    private UILabel m_TittleLab;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_scrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        // The row template is taken from position 10 of the game-object list.
        m_prfbTableItem = attrList.m_lstGameObj[10];
        m_BG = attrList.m_lstSprite[0];
        attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        attrList.m_lstGameObj[6].SetActive(value: false);
        m_BG.height = 390;
        m_TittleLab = attrList.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(3100006);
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
    /// Must run after Awake and before any row is clicked, because ConfirmPutIn uses m_parentPanel
    /// and m_equipItemInfo.
    /// </summary>
    public void Init(GuShenEquipCompoundPanel vParent, GuShenEquipItemInfo vEquipItemInfo)
    {
        m_parentPanel = vParent;
        m_equipItemInfo = vEquipItemInfo;
        List<SMDOldGodItemUnit> equipList = GetEquipList(vParent);
        NGUITools.HideChildren(m_grid, itemRoot01);
        int i = 0;
        for (; i < equipList.Count; i++)
        {
            GameObject child = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem);
            child.SetActive(value: true);
            GuShenEquipTableItem guShenEquipTableItem = CheckAndAddComp<GuShenEquipTableItem>(child);
            if (!(guShenEquipTableItem == null))
            {
                guShenEquipTableItem.Selected = false;
                UIEventListener.Get(child).onClick = TableItemOnClick;
                guShenEquipTableItem.Init(equipList[i]);
            }
        }
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        if (equipList.Count == 0)
        {
            MessageTipManager.ShowTips(1545);
        }
        equipList.Clear();
    }

    /// <summary>
    /// If the compound type is null the result is empty, so Init shows the empty-list tip.
    /// </summary>
    public static List<SMDOldGodItemUnit> GetEquipList(GuShenEquipCompoundPanel vComPanel)
    {
        List<SMDOldGodItemUnit> list = new List<SMDOldGodItemUnit>();
        List<SMDOldGodItemUnit> bagItemList = GameManager.gameManager.PlayerDataPool.GuShenData.BagItemList;
        FB_ItemCompoundBase guShenEquipCompoundType = vComPanel.GetGuShenEquipCompoundType();
        int i = 0;
        for (int count = bagItemList.Count; i < count; i++)
        {
            // Matches by exact id against the requirement at position 1. Several bag units sharing
            // that id each get their own row.
            if (guShenEquipCompoundType != null && guShenEquipCompoundType.GetRequireIDList(1) == bagItemList[i].Id)
            {
                CheckAddEquip(list, vComPanel, bagItemList[i]);
            }
        }
        // Sorts in descending Id order, e.g. 5, 9, 7 become 9, 7, 5.
        list.Sort((SMDOldGodItemUnit x, SMDOldGodItemUnit y) => y.Id - x.Id);
        return list;
    }

    private static void CheckAddEquip(List<SMDOldGodItemUnit> lst, GuShenEquipCompoundPanel vParent, SMDOldGodItemUnit vCItem)
    {
        if (!vParent.IsThisEquipInSlot(vCItem))
        {
            lst.Add(vCItem);
        }
    }

    private void TableItemOnClick(GameObject vGo)
    {
        if (!(vGo == null))
        {
            GuShenEquipTableItem tableItem = CheckAndAddComp<GuShenEquipTableItem>(vGo);
            if (tableItem == null)
            {
                return;
            }
            // There is no bind check here: a click commits the unit directly.
            m_currentTableItem = tableItem;
            ConfirmPutIn();
        }
    }

    /// <summary>
    /// The slot is filled before UpdateRate and SyncAllBreathing run, so the parent already sees
    /// the new unit when it refreshes.
    /// </summary>
    private void ConfirmPutIn()
    {
        GameManager.gameManager.PlayerDataPool.IsAreadyShowedBindMessageOnEquipCompound = true;
        m_equipItemInfo.SetSate(GuShenEquipItemInfo.EState.Item, m_currentTableItem.m_equipInfo);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
        CloseBtnOnClick();
    }

    private void CanelPutIn()
    {
        CloseBtnOnClick();
    }
}
