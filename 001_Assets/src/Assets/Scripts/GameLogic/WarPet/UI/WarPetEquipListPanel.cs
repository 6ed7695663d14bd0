/*
 * A pop-up list for choosing a skill book or talent book of a given quality to place into a
 * compound slot. Init builds one grid cell per entry returned by GetWarPetList. GetWarPetList
 * totals the backpack's matching books per item id and subtracts what the compound panel's three
 * right slots already hold. Tapping a cell puts that entry into the WarPetEquipInfo slot passed to
 * Init and closes the list. Depending on the WarPetIsOpenPiLiangRongLian preference, the slot gets
 * the whole count or a single piece.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class WarPetEquipListPanel : ComponentBase
{
    //控件
    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    private GameObject m_prfbTableItem;

    private UISprite m_BG;
    private GameObject itemRoot01;

    ///////////   外部数据    //////////////
    public CItem m_equipInfo;
    private EquipItemInfo m_equipItemInfo;
    private EquipTableItem m_currentTableItem;
    private UILabel m_TittleLab;
    private WarPetEquipInfo m_ItemInfo;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_scrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_prfbTableItem = attrList.m_lstGameObj[7];
        m_BG = attrList.m_lstSprite[0];
        attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        CheckAndAddComp<EquipTableItem>(m_prfbTableItem, true, null);
        attrList.m_lstGameObj[6].SetActive(false);
        m_BG.height = 390;
        //装备选择
        m_TittleLab = attrList.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(30008132);

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConst.OpenUISound);
        UIManager.CloseUI((int)EUIType.WarPetEquipListUI);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="vParent">父类</param>
    /// <param name="vEquipItemInfo">物品</param>
    /// <param name="quality">品质</param>
    /// <param name="isSkillTab">是否为技能页签</param>
    public void Init(CombatPetCompoundLogic vParent, WarPetEquipInfo vEquipItemInfo, int quality, bool isSkillTab)
    {
        // Remembers the slot to fill when a cell is tapped.
        m_ItemInfo = vEquipItemInfo;
        List<CItem> warPetList = GetWarPetList(vParent, quality, isSkillTab);
        GameObject go;
        int n = 0;
        for (int i = 0; i < warPetList.Count; i++)
        {
            // Cells are added with AddChild on every call rather than reused.
            go = NGUITools.AddChild(m_grid.gameObject, m_prfbTableItem, false);
            n++;
            go.SetActive(true);
            EquipTableItem script = CheckAndAddComp<EquipTableItem>(go, true, null);
            if (script != null)
            {
                script.Selected = false;
                UIEventListener.Get(go).onClick = WarPetItemOnClick;
                script.Init(warPetList[i]);
            }
        }
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // With no matching books, a tip is shown and the window closes right away.
        if (warPetList.Count == 0)
        {
            MessageTipManager.ShowTips(30008128);
            UIManager.CloseUI((int)EUIType.WarPetEquipListUI);
        }
        warPetList.Clear();
    }

    /// <summary>
    /// Static, so the counts can be computed without a panel instance; it reads BackPack.ItemList
    /// directly.
    /// </summary>
    public static List<CItem> GetWarPetList(CombatPetCompoundLogic vCompoundPanel, int quality, bool isSkillTab)
    {
        List<CItem> warPetList = new List<CItem>();
        Dictionary<int, int> itemCountDic = new Dictionary<int, int>();

        List<CItem> ItemList = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        int len = ItemList.Count;
        List<bool> isRep = new List<bool>();
        List<CItem> NewItemList = new List<CItem>();
        CItem cItem = null;
        // Keeps only the SkillBook class for the skill tab and TalentBook otherwise, only at
        // exactly the given quality, and skips items whose m_vItemInfo is null.
        int equipmentType = isSkillTab ? (int) EClass.SkillBook : (int) EClass.TalentBook;
        for (int i = 0; i < len; i++)
        {
            cItem = ItemList[i];
            if (cItem.GetClass() == equipmentType && cItem.GetQuality() == quality && cItem.m_vItemInfo != null)
            {
                NewItemList.Add(cItem);
            }
        }

        // Totals counts per ItemId across stacks; for example, two stacks of the same id holding 3
        // and 2 pieces give 5.
        for (int i = 0; i < NewItemList.Count; i++)
        {
            cItem = NewItemList[i];
            int cItemCount = 0;
            if (itemCountDic.ContainsKey(cItem.ItemId))
            {
                isRep.Add(false);
                if (itemCountDic.TryGetValue(cItem.ItemId, out cItemCount))
                    itemCountDic[cItem.ItemId] = cItemCount + cItem.ItemCount;
            }
            else
            {
                itemCountDic.Add(cItem.ItemId, cItem.ItemCount);
            }
        }

        int itemCount;
        // For each right slot in Item state whose id is in the totals, the count is set to 0 when
        // WarPetIsOpenPiLiangRongLian is on, and otherwise reduced by one; for example, 5 becomes
        // 4, and two slots holding that id leave 3.
        if (vCompoundPanel.m_RightItemCtrl_1.GetState() == WarPetEquipInfo.EState.Item &&
            itemCountDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId, out itemCount))
        {
            if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = 0;
            }
            else
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_1.m_itemCtrl.Item.ItemId] = itemCount - 1;
            }
        }

        if (vCompoundPanel.m_RightItemCtrl_2.GetState() == WarPetEquipInfo.EState.Item &&
            itemCountDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId, out itemCount))
        {
            if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = 0;
            }
            else
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_2.m_itemCtrl.Item.ItemId] = itemCount - 1;
            }
        }

        if (vCompoundPanel.m_RightItemCtrl_3.GetState() == WarPetEquipInfo.EState.Item &&
            itemCountDic.TryGetValue(vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId, out itemCount))
        {
            if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = 0;
            }
            else
            {
                itemCountDic[vCompoundPanel.m_RightItemCtrl_3.m_itemCtrl.Item.ItemId] = itemCount - 1;
            }
        }

        // Returns new CItem objects that carry only ItemId and ItemCount, in dictionary
        // enumeration order, leaving out ids whose count is 0 or less.
        foreach (var item in itemCountDic)
        {
            CItem c = new CItem();
            c.ItemId = item.Key;
            c.ItemCount = item.Value;
            if (c.ItemCount > 0)
            {
                warPetList.Add(c);
            }
        }

        return warPetList;
    }

    private void RongLianPutIn()
    {
        // With WarPetIsOpenPiLiangRongLian on, the slot gets the entry's full remaining count;
        // otherwise it gets one piece.
        if (PlayerPreferenceData.WarPetIsOpenPiLiangRongLian)
        {
            m_ItemInfo.SetSate(WarPetEquipInfo.EState.Item, m_currentTableItem.m_equipInfo, m_currentTableItem.m_equipInfo.ItemCount);
        }
        else
        {
            m_ItemInfo.SetSate(WarPetEquipInfo.EState.Item, m_currentTableItem.m_equipInfo, 1);
        }
        UIManager.CloseUI((int)EUIType.WarPetEquipListUI);
    }

    private void WarPetItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }
        EquipTableItem equipTableItem = CheckAndAddComp<EquipTableItem>(vGo, true, null);
        if (equipTableItem == null)
            return;
        // Keeps the tapped cell so RongLianPutIn can read its item.
        m_currentTableItem = equipTableItem;
        RongLianPutIn();
    }
}
