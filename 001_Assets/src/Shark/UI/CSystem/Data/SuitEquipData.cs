/*
 * Caches two sets of saved equipment suits, one for the cultivation screen and one for the
 * collection screen. Each set is a list of SuitEquip entries keyed by Index, holding an item
 * container and an active flag. The first entry of each list acts as the default suit: components
 * missing from another suit are filled from it, and SHIZHUANG items are kept in it.
 * SetFinalEquipSuitEquipData rebuilds the player's EquipPack from a chosen suit plus the default
 * and records star totals before and after. The SetCur methods keep the current suit's container
 * in step with equip and unequip actions.
 */
using Common.DataPool;
using Games.Item;
using Shark;
using System.Collections.Generic;

public class SuitEquipData
{
    /// <summary>
    /// Index of the selected cultivation suit, -1 when none; SetCurEquipSuitEquip and the equip and
    /// unequip methods use it to find the current suit.
    /// </summary>
    private int m_CurrentEquipIndex = -1;
    public int CurrentEquipIndex
    {
        get { return m_CurrentEquipIndex; }
        set { m_CurrentEquipIndex = value; }
    }

    private List<SuitEquip> m_EquipSuitEquipList;
    public List<SuitEquip> EquipSuitEquipList
    {
        get { return m_EquipSuitEquipList; }
    }

    /// <summary>
    /// Index of the selected collection suit; IsShowCollectEquipShadow compares it with the default
    /// index.
    /// </summary>
    private int m_CurrentFavIndex = -1;
    public int CurrentFavIndex
    {
        get { return m_CurrentFavIndex; }
        set { m_CurrentFavIndex = value; }
    }

    private List<SuitEquip> m_CollectionSuitEquipList;
    public List<SuitEquip> CollectionSuitEquipList
    {
        get { return m_CollectionSuitEquipList; }
    }

    public SuitEquipData()
    {
        m_EquipSuitEquipList = new List<SuitEquip>();
        m_CollectionSuitEquipList = new List<SuitEquip>();

        CleanUp();
    }

    /// <summary>
    /// Resets both selections to -1 and empties both lists; the SuitEquip objects are dropped, not
    /// reset.
    /// </summary>
    public void CleanUp()
    {
        m_CurrentEquipIndex = -1;
        m_CurrentFavIndex = -1;

        m_EquipSuitEquipList.Clear();
        m_CollectionSuitEquipList.Clear();
    }

#region 培养界面内装备套装
    /// <summary>
    /// Replaces the whole item set of the suit with vUnit.Index, creating the entry when it is
    /// missing; IsActive is left untouched.
    /// </summary>
    public void AddEquipSuitEquipData(SMDEquipFavUnit vUnit)
    {
        bool exist = false;
        for (int i = 0; i < m_EquipSuitEquipList.Count; ++i)
        {
            if (m_EquipSuitEquipList[i].Index == vUnit.Index)
            {
                m_EquipSuitEquipList[i].SuitEquipPack.ClearItem();
                m_EquipSuitEquipList[i].SuitEquipPack.AddItem(vUnit.EquipList);
                exist = true;
                break;
            }
        }

        if (!exist)
        {
            SuitEquip Suit = new SuitEquip();
            Suit.Index = vUnit.Index;
            Suit.SuitEquipPack.ClearItem();
            Suit.SuitEquipPack.AddItem(vUnit.EquipList);
            m_EquipSuitEquipList.Add(Suit);
        }
    }

    /// <summary>
    /// Updates only the active flag, creating an entry with an empty container when the Index is
    /// new.
    /// </summary>
    public void AddEquipSuitEquipData(SMDEquipFavActiveUnit vUnit)
    {
        bool exist = false;
        for (int i = 0; i < m_EquipSuitEquipList.Count; ++i)
        {
            if (m_EquipSuitEquipList[i].Index == vUnit.Index)
            {
                m_EquipSuitEquipList[i].IsActive = vUnit.IsActive;
                exist = true;
                break;
            }
        }

        if (!exist)
        {
            SuitEquip Suit = new SuitEquip();
            Suit.Index = vUnit.Index;
            Suit.IsActive = vUnit.IsActive;
            m_EquipSuitEquipList.Add(Suit);
        }
    }

    /// <summary>
    /// Unlike the other overloads, this one never creates an entry; an unknown nIndex is ignored.
    /// </summary>
    public void AddEquipSuitEquipData(int nIndex, bool bIsActive)
    {
        for (int i = 0; i < m_EquipSuitEquipList.Count; ++i)
        {
            if (m_EquipSuitEquipList[i].Index == nIndex)
            {
                m_EquipSuitEquipList[i].IsActive = bIsActive;
                return;
            }
        }
    }

    public bool GetEquipSuitEquipIsActive(int nIndex)
    {
        for (int i = 0; i < m_EquipSuitEquipList.Count; ++i)
        {
            if (m_EquipSuitEquipList[i].Index == nIndex)
            {
                return m_EquipSuitEquipList[i].IsActive;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the suit's live container, not a copy, so callers that add or delete items change
    /// the cached suit.
    /// </summary>
    public CItemContainer GetEquipSuitEquipData(int nIndex)
    {
        for (int i = 0; i < m_EquipSuitEquipList.Count; ++i)
        {
            if (m_EquipSuitEquipList[i].Index == nIndex)
            {
                return m_EquipSuitEquipList[i].SuitEquipPack;
            }
        }
        return null;
    }

    /// <summary>
    /// The default suit is whatever sits first in the list, in arrival order; -1 when the list is
    /// empty.
    /// </summary>
    public int GetDefaultEquipSuitEquipIndex()
    {
        if (m_EquipSuitEquipList.Count > 0)
        {
            return m_EquipSuitEquipList[0].Index;
        }

        return -1;
    }

    /// <summary>
    /// Both the nIndex suit and the default suit must exist, because their containers are used
    /// without null checks.
    /// </summary>
    public void SetFinalEquipSuitEquipData(int nIndex)
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        CItemContainer vEquipPack = playerData.EquipPack;

        // 套装切换前的星级总数
        playerData.OldStarCount = vEquipPack.GetEquipStarCount();
        // The star total before the switch is stored both on PlayerData and here.
        OldStarCount = playerData.OldStarCount;
        // EquipPack is emptied first so only the chosen suit's items, plus defaults for gaps, end
        // up equipped.
        vEquipPack.ClearItem();
        int DefaultIndex = GetDefaultEquipSuitEquipIndex();
        CItemContainer defaultSuitEquipPack = GetEquipSuitEquipData(DefaultIndex);
        CItemContainer suitEquipPack = GetEquipSuitEquipData(nIndex);
        for (int i = 0; i < suitEquipPack.ItemList.Count; ++i)
        {
            vEquipPack.AddItem(suitEquipPack.ItemList[i]);
        }

        // Walks component indices 0 to 15 and fills every slot the chosen suit left empty with the
        // default suit's item.
        for (int i = 0; i < 16; ++i)
        {
            // Component 8 goes through ring lists instead of a single slot lookup; the lists are
            // returned to MyListPool after use.
            if (i == 8)
            {
                List<CItem> existRings = vEquipPack.GetEquipedRings();
                List<CItem> defaultRings = defaultSuitEquipPack.GetEquipedRings();
                // Adds only the default rings past the count already equipped: with one ring from
                // the suit and two in the default, only the default's second ring is added.
                for (int j = existRings.Count; j < defaultRings.Count; ++j)
                {
                    vEquipPack.AddItem(defaultRings[j]);
                }

                MyListPool<CItem>.Recycle(existRings);
                MyListPool<CItem>.Recycle(defaultRings);
            }
            else
            {
                CItem exsitEquip = vEquipPack.GetEquipedItemByComponent(i);
                if (exsitEquip == null)
                {
                    CItem defaultEquip = defaultSuitEquipPack.GetEquipedItemByComponent(i);
                    if (defaultEquip != null)
                    {
                        vEquipPack.AddItem(defaultEquip);
                    }
                }
            }
        }

        // Compare with OldStarCount to get the star change caused by the switch.
        NewStarCount = vEquipPack.GetEquipStarCount();
    }

    /// <summary>
    /// Ignores both arguments and always returns false.
    /// </summary>
    public bool IsShowEquipShadow(int nComponet, long lGuid)
    {
        return false;
    }

    /// <summary>
    /// SHIZHUANG items go into the default suit, and all other items go into the current suit. An
    /// item with no FB_EquipAttr row counts as non-SHIZHUANG, and a missing target suit means
    /// nothing is stored.
    /// </summary>
    public void SetCurEquipSuitEquip(CItem item)
    {
        FB_EquipAttr vAttr = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);

        if (vAttr != null && vAttr.Component == (int)EquipQuipmentDefine.SHIZHUANG)
        {
            int DefaultIndex = GetDefaultEquipSuitEquipIndex();
            CItemContainer defaultSuitEquipPack = GetEquipSuitEquipData(DefaultIndex);
            if (defaultSuitEquipPack == null)
            {
                return;
            }
            defaultSuitEquipPack.AddItem(item);
        }
        else
        {
            CItemContainer suitEquipPack = GetEquipSuitEquipData(m_CurrentEquipIndex);
            if (suitEquipPack != null)
            {
                suitEquipPack.AddItem(item);
            }
        }
    }

    /// <summary>
    /// Returns early when the unequipped guid is not positive or there is no default suit. The
    /// inventory moves below happen only when the current suit exists.
    /// </summary>
    public void SetCurEquipAndUnEquipSuitEquip(CItem equipItem, long unEquipItem)
    {
        if (unEquipItem <= 0)
        {
            return;
        }

        int DefaultIndex = GetDefaultEquipSuitEquipIndex();
        CItemContainer defaultSuitEquipPack = GetEquipSuitEquipData(DefaultIndex);
        if (defaultSuitEquipPack == null)
        {
            return;
        }

        CItemContainer CurSuitEquipPack = GetEquipSuitEquipData(m_CurrentEquipIndex);
        if (CurSuitEquipPack != null)
        {
            FB_EquipAttr vAttr = FB_EquipAttrProvider.Instance.GetDataById(equipItem.ItemId);

            List<CItem> orginalList = CurSuitEquipPack.GetList();
            CItem defaultUnEquip = defaultSuitEquipPack.GetItemByGuid(unEquipItem);
            CItem curUnEquip = CurSuitEquipPack.GetItemByGuid(unEquipItem);

            if (vAttr != null && vAttr.Component == (int)EquipQuipmentDefine.SHOUHUAN)
            {
                // For a SHOUHUAN item, pos becomes the position of the item being replaced, but
                // only when that item is ring index 0 in the current suit.
                int pos = -1;
                if (curUnEquip != null && CurSuitEquipPack.GetEquipRingIdx(curUnEquip) == 0)
                {
                    for (int i = 0; i < orginalList.Count; ++i)
                    {
                        if (orginalList[i] == curUnEquip)
                        {
                            pos = i;
                        }
                    }
                }

                // The new item is inserted ahead of the old one in the list GetList returns; once
                // the old item is deleted below, the new one holds its place.
                if (pos >= 0)
                {
                    orginalList.Insert(pos, equipItem);
                }
                else
                {
                    orginalList.Add(equipItem);
                }
            }
            else if (vAttr != null && vAttr.Component == (int)EquipQuipmentDefine.SHIZHUANG)
            {
                defaultSuitEquipPack.AddItem(equipItem);
            }
            else
            {
                CurSuitEquipPack.AddItem(equipItem);
            }

            // The equipped item leaves the backpack and the replaced guid leaves EquipPack, one
            // each.
            GameManager.gameManager.PlayerDataPool.BackPack.DeleteItem(equipItem.ItemGuid, 1);
            GameManager.gameManager.PlayerDataPool.EquipPack.DeleteItem(unEquipItem, 1);

            // The replaced item goes back to the backpack from the current suit. When the current
            // suit does not hold it, it comes from the default suit instead, but only if it is
            // SHIZHUANG.
            if (curUnEquip != null)
            {
                CurSuitEquipPack.DeleteItem(curUnEquip.ItemGuid, 1);
                GameManager.gameManager.PlayerDataPool.BackPack.AddItem(curUnEquip);
            }
            else
            {
                if (defaultUnEquip != null && defaultUnEquip.GetEquipAttrTab.Component == (int)EquipQuipmentDefine.SHIZHUANG)
                {
                    defaultSuitEquipPack.DeleteItem(defaultUnEquip.ItemGuid, 1);
                    GameManager.gameManager.PlayerDataPool.BackPack.AddItem(defaultUnEquip);
                }
            }
        }
    }

    /// <summary>
    /// Nothing happens unless both the default and the current suit exist.
    /// </summary>
    public void SetCurUnEquipSuitEquip(long unEquipItem)
    {
        int DefaultIndex = GetDefaultEquipSuitEquipIndex();
        CItemContainer defaultSuitEquipPack = GetEquipSuitEquipData(DefaultIndex);
        if (defaultSuitEquipPack == null)
        {
            return;
        }

        CItemContainer CurSuitEquipPack = GetEquipSuitEquipData(m_CurrentEquipIndex);
        if (CurSuitEquipPack != null)
        {
            // Tries the current suit first; when DeleteItem returns null the guid is removed from
            // the default suit instead.
            CItem unEqupuItem = CurSuitEquipPack.DeleteItem(unEquipItem, 1);
            if (unEqupuItem == null)
            {
                defaultSuitEquipPack.DeleteItem(unEquipItem, 1);
            }
        }
    }
#endregion

#region 收藏界面内装备套装
    /// <summary>
    /// Collection counterpart of AddEquipSuitEquipData: replaces the item set of the matching suit
    /// or creates it.
    /// </summary>
    public void AddCollectionSuitEquipData(SMDEquipFavUnit vUnit)
    {
        bool exist = false;
        for (int i = 0; i < m_CollectionSuitEquipList.Count; ++i)
        {
            if (m_CollectionSuitEquipList[i].Index == vUnit.Index)
            {
                m_CollectionSuitEquipList[i].SuitEquipPack.ClearItem();
                m_CollectionSuitEquipList[i].SuitEquipPack.AddItem(vUnit.EquipList);
                exist = true;
                break;
            }
        }

        if (!exist)
        {
            SuitEquip Suit = new SuitEquip();
            Suit.Index = vUnit.Index;
            Suit.SuitEquipPack.ClearItem();
            Suit.SuitEquipPack.AddItem(vUnit.EquipList);
            m_CollectionSuitEquipList.Add(Suit);
        }
    }

    /// <summary>
    /// Updates or creates the entry's active flag and leaves its items unchanged.
    /// </summary>
    public void AddCollectionSuitEquipData(SMDEquipFavActiveUnit vUnit)
    {
        bool exist = false;
        for (int i = 0; i < m_CollectionSuitEquipList.Count; ++i)
        {
            if (m_CollectionSuitEquipList[i].Index == vUnit.Index)
            {
                m_CollectionSuitEquipList[i].IsActive = vUnit.IsActive;
                exist = true;
                break;
            }
        }

        if (!exist)
        {
            SuitEquip Suit = new SuitEquip();
            Suit.Index = vUnit.Index;
            Suit.IsActive = vUnit.IsActive;
            m_CollectionSuitEquipList.Add(Suit);
        }
    }

    /// <summary>
    /// Only updates an existing collection entry; unknown indices are ignored.
    /// </summary>
    public void AddCollectionSuitEquipData(int nIndex, bool bIsActive)
    {
        for (int i = 0; i < m_CollectionSuitEquipList.Count; ++i)
        {
            if (m_CollectionSuitEquipList[i].Index == nIndex)
            {
                m_CollectionSuitEquipList[i].IsActive = bIsActive;
                return;
            }
        }
    }

    /// <summary>
    /// Unknown indices read as inactive.
    /// </summary>
    public bool GetSuitEquipIsActive(int nIndex)
    {
        for (int i = 0; i < m_CollectionSuitEquipList.Count; ++i)
        {
            if (m_CollectionSuitEquipList[i].Index == nIndex)
            {
                return m_CollectionSuitEquipList[i].IsActive;
            }
        }
        return false;
    }

    public CItemContainer GetSuitEquipData(int nIndex)
    {
        for (int i = 0; i < m_CollectionSuitEquipList.Count; ++i)
        {
            if (m_CollectionSuitEquipList[i].Index == nIndex)
            {
                return m_CollectionSuitEquipList[i].SuitEquipPack;
            }
        }
        return null;
    }

    /// <summary>
    /// First collection entry is the default; -1 when the list is empty.
    /// </summary>
    public int GetDefaultSuitEquipIndex()
    {
        if (m_CollectionSuitEquipList.Count > 0)
        {
            return m_CollectionSuitEquipList[0].Index;
        }

        return -1;
    }

    /// <summary>
    /// True only when the selected collection suit is not the default and exists. It must also lack
    /// the guid while the default suit holds it.
    /// </summary>
    public bool IsShowCollectEquipShadow(long lGuid)
    {
        if (m_CollectionSuitEquipList == null)
        {
            return false;
        }

        if (m_CurrentFavIndex == GetDefaultSuitEquipIndex())
        {
            return false;
        }

        CItemContainer suitEquipPackage = GetSuitEquipData(m_CurrentFavIndex);
        if (suitEquipPackage != null)
        {
            if (suitEquipPackage.GetItemByGuid(lGuid) != null)
            {
                return false;
            }

            // Index 0 is reachable here because GetSuitEquipData found an entry, so the list is
            // not empty.
            CItemContainer defaultSuitEquipPack = m_CollectionSuitEquipList[0].SuitEquipPack;
            if (defaultSuitEquipPack == null)
            {
                return false;
            }

            List<CItem> items = defaultSuitEquipPack.GetList();
            for (int i = 0; i < items.Count; ++i)
            {
                if (items[i].ItemGuid == lGuid)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool CheckCollectRedPoint()
    {
        // Without the MOUSE245 function-open bit there is never a collection red point.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FuncOpenGroup.MOUSE245))
        {
            return false;
        }

        if (m_CollectionSuitEquipList == null)
        {
            return false;
        }

        List<CItem> equips = MyListPool<CItem>.Get();
        List<CItem> backpackItems = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;
        for (int i = 0; i < backpackItems.Count; ++i)
        {
            if (backpackItems[i].IsCollectionEquipMent())
            {
                equips.Add(backpackItems[i]);
            }
        }

        if (equips.Count == 0)
        {
            return false;
        }

        // The row position i in FB_EquipFavPoint doubles as the equipment component index. Only
        // rows whose Lock is false are checked.
        List<FB_EquipFavPoint> vLstAttr = FB_EquipFavPointProvider.Instance.ListData;
        for (int i = 0; i < vLstAttr.Count; ++i)
        {
            if (vLstAttr[i].Lock == false)
            {
                for (int j = 0; j < m_CollectionSuitEquipList.Count; ++j)
                {
                    if (m_CollectionSuitEquipList[j].IsActive)
                    {
                        CItemContainer CurSuitEquipPack = m_CollectionSuitEquipList[j].SuitEquipPack;

                        if (CurSuitEquipPack == null)
                        {
                            return true;
                        }

                        // An active suit shows a red point when its component i slot is empty and
                        // some backpack collection equipment has Component == i. An active suit
                        // with a null container shows one at once.
                        CItem pEquip = CurSuitEquipPack.GetEquipedItemByComponent(i);
                        if (pEquip == null)
                        {
                            for (int k = 0; k < equips.Count; ++k)
                            {
                                if (equips[k].GetEquipAttrTab.Component == i)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }

        MyListPool<CItem>.Recycle(equips);
        return false;
    }
#endregion

    /// <summary>
    /// One saved suit: Index identifies it, IsActive is the flag received from the server, and
    /// SuitEquipPack holds its items.
    /// </summary>
    public class SuitEquip
    {
        private int m_Index = -1;
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        private bool m_IsActive = false;
        public bool IsActive
        {
            get { return m_IsActive; }
            set { m_IsActive = value; }
        }

        private CItemContainer m_SuitEquipPack;
        public CItemContainer SuitEquipPack
        {
            get { return m_SuitEquipPack; }
            set { m_SuitEquipPack = value; }
        }

        public SuitEquip()
        {
            CleanUp();
        }

        /// <summary>
        /// Builds a fresh CItemContainer rather than clearing the old one, so references to the
        /// previous container keep its items.
        /// </summary>
        public void CleanUp()
        {
            m_Index = -1;
            m_IsActive = false;
            m_SuitEquipPack = new CItemContainer(8);
        }
    }

    /// <summary>
    /// Star totals before and after the last SetFinalEquipSuitEquipData call.
    /// </summary>
    private int m_OldStarCount = 0;
    public int OldStarCount
    {
        get { return m_OldStarCount; }
        set { m_OldStarCount = value; }
    }

    private int m_NewStarCount = 0;
    public int NewStarCount
    {
        get { return m_NewStarCount; }
        set { m_NewStarCount = value; }
    }
}
