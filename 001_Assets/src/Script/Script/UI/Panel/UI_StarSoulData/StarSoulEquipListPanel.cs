/*
 * Lists the backpack star soul items that can go into one fusion slot, and puts the chosen one
 * into that slot. Init builds one row per entry returned by GetHunJiangList. That method groups
 * matching backpack items by ItemId into summed counts, subtracts what the parent panel's three
 * right slots already hold, and returns new CItem objects that carry only an id and a count.
 * Clicking a row fills the slot that was passed to Init and closes UI 482. When there are no
 * candidates, a tip is shown and the panel closes at once. Init relies on Awake having bound the
 * grid and the row template.
 */
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using Shark;

public class StarSoulEquipListPanel : ComponentBase
{
    UIScrollView m_scrollView;
    UIGrid m_grid;
    GameObject m_prfbTableItem;
    CItemContainer m_backPack;
    private UISprite m_BG;
    GameObject itemRoot01;
    public CItem m_equipInfo = null;
    EquipItemInfo m_equipItemInfo = null;
    EquipTableItem m_currentTableItem = null;
    UILabel m_TittleLab;
    private StarSoulEquipInfo m_ItemInfo;
    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        m_scrollView = attr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        // Index 7 is the row template, index 5 the close button and index 6 is hidden. The order
        // must match the prefab's attribute list.
        m_prfbTableItem = attr.m_lstGameObj[7];
        m_BG = attr.m_lstSprite[0];
        attr.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        CheckAndAddComp<EquipTableItem>(m_prfbTableItem);

        attr.m_lstGameObj[6].SetActive(false);
        m_BG.height = 390;
        m_TittleLab = attr.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(2003263);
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

    public void Init(StarSoulRongLianPanel vParent, StarSoulEquipInfo vEquipItemInfo, int quality)
    {
        m_ItemInfo = vEquipItemInfo;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        List<CItem> ItemList = GetHunJiangList(vParent, quality);
        GameObject item;
        int itemCount = 0;
        for (int i = 0; i < ItemList.Count; i++)
        {
            // Each row is a clone of the template, parented under the grid. Init adds rows without
            // removing any existing ones.
            item = NGUITools.AddChild(m_grid.gameObject, m_prfbTableItem);
            itemCount++;
            item.SetActive(true);
            EquipTableItem EquipItem = CheckAndAddComp<EquipTableItem>(item);
            if (EquipItem != null)
            {
                EquipItem.Selected = false;
                // Assigning rather than adding replaces any earlier click handler on this row.
                UIEventListener.Get(item).onClick = HunJiangItemOnClick;
                EquipItem.Init(ItemList[i]);
            }
        }

        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // The grid is still built before this check, and the tip appears just as UI 482 closes.
        if (ItemList.Count == 0)//如果可选装备为空，则直接提示并点击关闭按钮
        {
            MessageTipManager.ShowTips(5720);
            UIManager.CloseUI(482);
        }

        // The list is a fresh one built by GetHunJiangList, so clearing it does not touch the
        // backpack.
        ItemList.Clear();
        ItemList = null;
    }

    /// <summary>
    /// 获得可选魂将反馈
    /// </summary>
    /// <returns></returns>
    public static List<CItem> GetHunJiangList(StarSoulRongLianPanel vCompoundPanel, int quality)
    {
        List<CItem> ItemList = new List<CItem>();

        // hunjiangID,数量
        Dictionary<int, int> ItemDic = new Dictionary<int, int>();
        CItemContainer BackPack = GameManager.gameManager.PlayerDataPool.BackPack;
        // The count is read once, before the loop walks the backpack by index.
        int TotalCount = BackPack.ItemList.Count;
        List<bool> belowFour = new List<bool>();
        List<CItem> temp = new List<CItem>();
        CItem item = null;
        for (int i = 0; i < TotalCount; i++)
        {
            item = BackPack.ItemList[i];
            // An item qualifies only if it is a star soul item of exactly the requested quality
            // with item info. Its config, looked up by UseParamSec, must also exist and be marked
            // for display.
            if (item.GetClass() == ItemClass.STARSOUL
                && item.GetQuality() == quality
                && item.m_vItemInfo != null)
            {
                var infoBase = FB_StarSoulUnitBaseProvider.Instance.GetDataById(item.m_vItemInfo.UseParamSec);
                if (infoBase != null && infoBase.IsShowOnUI)
                {
                    // Items at max star soul level are summed now, and the others are collected in
                    // temp and summed in the second loop. Both end in the same dictionary. For
                    // example, stacks of id 7 with counts 2 and 3 become one entry with a count of
                    // 5.
                    if (GameManager.gameManager.PlayerDataPool.StarSoulData.GetStarSoulLevel(infoBase.ID) >= infoBase.MaxLevel)
                    {
                        if (ItemDic.ContainsKey(item.ItemId) && ItemDic.TryGetValue(item.ItemId, out var value))
                        {
                            ItemDic[item.ItemId] = value + item.ItemCount;
                        }
                        else
                        {
                            ItemDic.Add(item.ItemId, item.ItemCount);
                        }
                    }
                    else
                    {
                        temp.Add(item);
                    }
                }


            }
        }
        for (var i = 0; i < temp.Count; i++)
        {
            item = temp[i];
            {
                int value = 0;
                if (ItemDic.ContainsKey(item.ItemId) && ItemDic.TryGetValue(item.ItemId, out value))
                {
                    belowFour.Add(false);
                    ItemDic[item.ItemId] = value + item.ItemCount;
                }
                else
                {
                    ItemDic.Add(item.ItemId, item.ItemCount);
                }
            }
        }



        int curNum;
        // Each right slot holding an item whose id is listed lowers that id's count. Batch fusion
        // zeroes it; otherwise one is subtracted. For example, a count of 5 with two slots holding
        // that id drops to 3, or to 0 in batch mode.
        if (vCompoundPanel.m_RightItemCtrl_1.GetState() == StarSoulEquipInfo.EState.Item
            && ItemDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId, out curNum))
        {
            // 如果是批量融炼，则将选中的全部减掉
            if (PlayerPreferenceData.IsOpenPiLiangRongLian)
                ItemDic[vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = 0;
            else
                ItemDic[vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = curNum - 1;
        }
        if (vCompoundPanel.m_RightItemCtrl_2.GetState() == StarSoulEquipInfo.EState.Item
            && ItemDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId, out curNum))
        {
            if (PlayerPreferenceData.IsOpenPiLiangRongLian)
                ItemDic[vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = 0;
            else
                ItemDic[vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = curNum - 1;
        }
        if (vCompoundPanel.m_RightItemCtrl_3.GetState() == StarSoulEquipInfo.EState.Item
            && ItemDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId, out curNum))
        {
            if (PlayerPreferenceData.IsOpenPiLiangRongLian)
                ItemDic[vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = 0;
            else
                ItemDic[vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = curNum - 1;
        }
        // Entries whose count has fallen to zero or below are dropped. The returned items are new
        // CItem objects, not backpack entries.
        foreach (var citem in ItemDic)
        {
            var value = new CItem();
            value.ItemId = citem.Key;
            value.ItemCount = citem.Value;
            if (value.ItemCount > 0)
            {
                ItemList.Add(value);
            }
        }

        return ItemList;
    }

    // 融炼栏投入装备
    void RongLianPutIn()
    {
        // ItemCount here is the remaining count after the slot deductions, so batch mode moves the
        // whole remainder into the slot, while normal mode moves one.
        if (PlayerPreferenceData.IsOpenPiLiangRongLian)
            m_ItemInfo.SetSate(StarSoulEquipInfo.EState.Item, m_currentTableItem.m_equipInfo, m_currentTableItem.m_equipInfo.ItemCount);
        else
            m_ItemInfo.SetSate(StarSoulEquipInfo.EState.Item, m_currentTableItem.m_equipInfo, 1);
        UIManager.CloseUI(482);
    }

    void HunJiangItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        // Reads the row component from the clicked object so that RongLianPutIn can use its item.
        EquipTableItem EquipItem = CheckAndAddComp<EquipTableItem>(vGo);
        if (EquipItem == null)
            return;
        m_currentTableItem = EquipItem;
        StrDictionary.GetClientDictionaryString(1546);
        RongLianPutIn();
    }
}
