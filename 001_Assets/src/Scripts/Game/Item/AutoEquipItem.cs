/*
 * Collects candidate armour, ZhanJia pieces, quick-use items and special item ids into queues that
 * an auto-equip prompt works through one at a time. Each Add path filters by the item's table
 * requirements and, for gear, by combat value against what is worn and what is already queued,
 * then enqueues a GUID or id. The first enqueue while m_IsShowing is false fires
 * Event_ShowAutoEquipUI and sets the flag, so later additions only join the queues. Consumers read
 * the head through GetNow*, then drop it with End*, Delete* or Remove*; m_IsShowing is cleared
 * only through the IsShowing setter. EquipSetStone packs an equipment component and a hole index
 * into one integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games.UI;
using Games.LogicObj;
using Games.Data;
using Games.LogicManager;
using Games.GlobeDefine;

namespace Games.Item
{
    public class AutoEquipItem
    {
        public const float AUTOEQUIP_DURATION = 4.99f;
        public const float AUTOITEM_DURATION = 4.99f;

        /// <summary>
        /// GUIDs of backpack equipment to offer for direct equipping; each GUID appears at most
        /// once because AddEquip(CItem) checks Contains first.
        /// </summary>
        private Queue<long> m_Equip;
        /// <summary>
        /// GUIDs routed here instead of m_Equip when ItemTool.IsShowEquip returns true; this queue
        /// is not checked for duplicates.
        /// </summary>
        private Queue<long> m_LookEquip;

        //新增战甲
        private Queue<long> m_ZhanJia;
        private Queue<long> m_LookZhanJia;

        /// <summary>
        /// Backpack GUIDs of quick-use items accepted by AddItem, plus any added by
        /// AddVipProbationItem.
        /// </summary>
        private Queue<long> m_Item;
        /// <summary>
        /// Special item ids kept in step with m_SpecialAction: every enqueue, dequeue and rebuild
        /// touches both, so the heads of the two queues always belong to the same entry.
        /// </summary>
        private Queue<int> m_SpecialId;
        private Queue<Action> m_SpecialAction;

        /// <summary>
        /// Set true by whichever Add method first fires the show event; it stays true until a
        /// caller resets it through IsShowing, so the event fires once per showing.
        /// </summary>
        private bool m_IsShowing;

        public AutoEquipItem()
        {
            m_Equip = new Queue<long>();
            m_Item = new Queue<long>();
            m_LookEquip = new Queue<long>();
            m_SpecialId = new Queue<int>();
            m_SpecialAction = new Queue<Action>();
            m_ZhanJia = new Queue<long>();
            m_LookZhanJia = new Queue<long>();
            m_IsShowing = false;
        }

        public bool IsShowing
        {
            get
            {
                return m_IsShowing;
            }
            set {
                m_IsShowing = value;
            }
        }

        /// <summary>
        /// Queues a ZhanJia GUID for equipping; a negative GUID is ignored and nothing is fired.
        /// </summary>
        void AddZhanJia(long lGuid) {
            if (lGuid < 0) {
                return;
            }

            m_ZhanJia.Enqueue(lGuid);

            if (!m_IsShowing)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }

        /// <summary>
        /// Same as the GUID overload of AddZhanJia but targets m_LookZhanJia.
        /// </summary>
        void AddShowZhanJia(long lGuid) {
            if (lGuid < 0) {
                return;
            }

            m_LookZhanJia.Enqueue(lGuid);

            if (!m_IsShowing)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }

        /// <summary>
        /// A piece is considered only when its table row and season data both exist and the season
        /// matches CurrSeasonId. With nothing worn in its component it is queued unless the queue
        /// already holds a stronger piece. If the worn piece has lower combat,
        /// ItemTool.IsShowZhanJia decides between the look queue and the equip queue. Equal or
        /// lower combat does nothing.
        /// </summary>
        public void AddZhanJia(SMDShenWangEquip vItem) {

            if (vItem == null) {
                return;
            }
            if (m_ZhanJia.Contains(vItem.Guid))
            {
                return;
            }
            FB_ShenWangZhanJiaEquip zhanjiaTab = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);

            SMDSeasonData data = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDSeasonDataByGuid(1, vItem.Guid);

            int seasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;

            if (zhanjiaTab != null && data != null) {
                if (data.SeasonId != seasonId) {
                    return;
                }

                SMDShenWangEquip oldZhanjia = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipedZhanJiaByComponent(seasonId,vItem.Component);
                if (oldZhanjia == null) {
                    if (!CheckZhanJiaCombatInQueue(vItem))
                    {
                        AddZhanJia(vItem.Guid);
                        return;
                    }

                }
                else if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(oldZhanjia) < GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(vItem))
                {
                    if (ItemTool.IsShowZhanJia(vItem, oldZhanjia))
                    {
                        AddShowZhanJia(vItem.Guid);
                        return;
                    }
                    else if (!CheckZhanJiaCombatInQueue(vItem))
                    {
                        AddZhanJia(vItem.Guid);
                    }
                   
                }
            }
        }
        /// <summary>
        /// Queues an equipment GUID; negative GUIDs are dropped before the queue or the show flag
        /// is touched.
        /// </summary>
        void AddEquip(long lGuid)
        {
            if (lGuid < 0)
            {
                return;
            }

            m_Equip.Enqueue(lGuid);

            if (!m_IsShowing)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }

        /// <summary>
        /// Same as AddEquip(long) but fills the look queue that GetNowLookEquip reads.
        /// </summary>
        void AddShowEquip(long lGuid)
        {
            if (lGuid < 0)
            {
                return;
            }

            m_LookEquip.Enqueue(lGuid);

            if (!m_IsShowing)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }

        /// <summary>
        /// Runs every backpack item through AddEquip(CItem); items whose equip table has Component
        /// 10 are skipped here, and items with no equip table are rejected inside AddEquip.
        /// </summary>
        public void AddBackPackEquip(int nMenPai, int nLevel, int nAdvLevel)
        {
            CItemContainer equipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
            List<CItem> Items = GameManager.gameManager.PlayerDataPool.BackPack.ItemList;

            for (int i = 0; i < Items.Count; ++i)
            {
                CItem tempItem = Items[i];
                if(tempItem.GetEquipAttrTab != null) {
                    if(tempItem.GetEquipAttrTab.Component == 10) {
                        continue;
                    }
                }
                // Each item is checked independently, so several backpack pieces for one component
                // can be queued only if none is weaker than or equal to one already queued.
                AddEquip(Items[i], nMenPai, nLevel, nAdvLevel);
            }
        }

        /// <param name="items">装备生成的自动装备</param>
        public void AddEquip(List<SMDEquipItem> items, int nMenPai, int nLevel, int nAdvLevel)
        {
            CItemContainer equipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
            CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
            // The first entry whose GUID no longer resolves in the backpack ends the whole loop,
            // so entries after it are not checked.
            for (int i = 0; i < items.Count; ++i)
            {
                CItem item = backPack.GetItemByGuid(items[i].ItemGuid);
                if (item == null)
                {
                    return;
                }
                AddEquip(item, nMenPai, nLevel, nAdvLevel);
            }
        }

        /// <summary>
        /// Applies the item's requirements, then compares its combat with what is equipped in its
        /// component. The menpai check goes through EquipUtils.IsFitMenPai, not the nMenPai
        /// argument.
        /// </summary>
        public void AddEquip(CItem vItem, int nMenPai, int nLevel, int nAdvLevel)
        {
            if (vItem == null)
            {
                return;
            }
            if (m_Equip.Contains(vItem.ItemGuid))
            {
                return;
            }
            CItemContainer equipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
            if (vItem.GetCommonItemTab == null)
            {
                return;
            }
            if (vItem.GetEquipAttrTab == null)
            {
                return;
            }
            FB_CommonItem commonItem = vItem.GetCommonItemTab;
            if (commonItem.MenPaiRequire > 0 && !EquipUtils.IsFitMenPai(commonItem.MenPaiRequire))
            {
                return;
            }
            // Level bounds are inclusive: with MinLevelRequire 30 and MaxLevelRequire 60, level 29
            // is rejected and levels 30 and 60 pass; the advance-level check below works the same
            // way.
            if (nLevel < commonItem.MinLevelRequire || nLevel > commonItem.MaxLevelRequire)
            {
                return;
            }
            if (nAdvLevel < commonItem.MinAdvRequire || nAdvLevel > commonItem.MaxAdvRequire)
            {
                return;
            }
            if (GiftBoxOpenLimit(vItem.ItemId))
            {
                return;
            }
            if (vItem.GetEquipAttrTab != null)
            {
                // An ActiveTime of zero or less means no limit; a positive value earlier than the
                // current server time means the item has lapsed and is not offered.
                if (vItem.ActiveTime > 0 && vItem.ActiveTime < ServerTimeHelper.CurServerTime)
                {
                    return;
                }
                var oldItemList = equipPack.GetEquipedListByComponent(vItem.GetEquipAttrTab.Component);
                // With nothing worn in this component the item is queued unless m_Equip already
                // holds a same-component item of equal or higher combat.
                if (oldItemList.Count <= 0)
                {
                    
                    if (!ChackCombatInQueue(vItem))
                    {
                        AddEquip(vItem.ItemGuid);
                    }
                }
                else
                {
                    // Walks the worn items in this component; the first one weaker than the new
                    // item decides between the look queue and the equip queue and ends the loop.
                    // If that item needs no look and the queue already holds a better one, the
                    // loop moves on to the next worn item.
                    for (int i = 0; i < oldItemList.Count; ++i)
                    {
                        if (oldItemList[i].GetCombatValue() < vItem.GetCombatValue())
                        {
                            if (ItemTool.IsShowEquip(vItem, oldItemList[i]))
                            {
                                AddShowEquip(vItem.ItemGuid);
                                break;
                            }
                           else if (!ChackCombatInQueue(vItem))
                            {
                                AddEquip(vItem.ItemGuid);
                                break;
                            }
                        }
                    }
                }
                // The list came from the pool through GetEquipedListByComponent and goes back
                // here, so it must not be kept or used after this line.
                MyListPool<CItem>.Recycle(oldItemList);
            }
        }

        //宝箱使用限制
        bool GiftBoxOpenLimit(int nItemId)
        {
            // Items with no BagTreasure row are never limited, so ordinary equipment and items
            // pass this check.
            FB_BagTreasure giftTab = FB_BagTreasureProvider.Instance.GetDataById(nItemId);
            if (giftTab == null)
            {
                return false;
            }
            int nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            // LimitType 1 blocks only while the RecommendedGrade mission value is zero or less and
            // the player is below LevelLimit; reaching either one lifts the block.
            if (giftTab.LimitType == 1)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.RecommendedGrade) <= 0 && nLevel < giftTab.LevelLimit)
                {
                    return true;
                }
            }
            else
            {
                // Other limit types block only when both level and VIP level are short: with
                // LevelLimit 40 and VipLimit 3, level 35 at VIP 3 passes, while level 35 at VIP 2
                // is blocked.
                int nVipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (nLevel < giftTab.LevelLimit && nVipLvl < giftTab.VipLimit)
                {
                    return true;
                }
            }
            return false;
        }

        //离线经验宝箱使用条件限制
        bool OffLineOpenLimit(int nItemId)
        {
            // Only these three item ids are subject to this check; every other id returns false.
            if (nItemId != 102400000 && nItemId != 102400001 && nItemId != 102400002)
            {
                return false;
            }
            // Integer division by 60 rounds down: an OCMinutes value of 1199 gives 19 and the item
            // stays offered, while 1200 gives 20 and blocks it.
            int nOCMinutes = GameManager.Instance.PlayerDataPool.OCMinutes / 60;
            if (nOCMinutes >= 20)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Offers a backpack item for quick use when its table marks it quick-use with a
        /// non-negative UseLogicId and the player meets its menpai, level, advance and gift-box
        /// limits.
        /// </summary>
        public void AddItem(CItem item, int nMenPai, int nLevel, int nAdvLevel)
        {
            if (item == null)
            {
                return;
            }
            if (item.GetCommonItemTab == null)
            {
                return;
            }
            FB_CommonItem commonItem = item.GetCommonItemTab;
            if (!commonItem.IsQuickUse)
            {
                return;
            }
            if (commonItem.UseLogicId < 0)
            {
                return;
            }
            if (commonItem.MenPaiRequire > 0 && !EquipUtils.IsFitMenPai(commonItem.MenPaiRequire))
            {
                return;
            }
            if (nLevel < commonItem.MinLevelRequire || nLevel > commonItem.MaxLevelRequire)
            {
                return;
            }
            if (nAdvLevel < commonItem.MinAdvRequire || nAdvLevel > commonItem.MaxAdvRequire)
            {
                return;
            }

            if (GiftBoxOpenLimit(item.ItemId))
            {
                return;
            }
            if (OffLineOpenLimit(item.ItemId))
            {
                return;
            }

            if (m_Item.Contains(item.ItemGuid))
            {
                return;
            }

            CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
            // For batch-usable items only one entry per ItemId is queued, since a single prompt
            // can use the whole stack; items that cannot be batch used get one entry per GUID.
            // Queued GUIDs that no longer resolve in the backpack are skipped here.
            foreach (long itemGuid in m_Item)
            {
                CItem tempItem = backPack.GetItemByGuid(itemGuid);
                if (tempItem != null)
                {
                    if (tempItem.ItemId == item.ItemId && commonItem.IsCanBatchUse)
                    {
                        return;
                    }
                }
            }
            m_Item.Enqueue(item.ItemGuid);

            if (!m_IsShowing && commonItem.IsQuickUse)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }

        }

        /// <summary>
        /// Scans the backpack for item 103100001 while VipLvl is 0; the last match is kept.
        /// </summary>
        public void AddVipProbationItem()
        {
            List<CItem> itemLists = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
            CItem vipProbationItem = null;
            for (int i = 0; i < itemLists.Count; ++i)
            {
                if (itemLists[i].ItemId == 103100001 && GameManager.gameManager.PlayerDataPool.VipLvl == 0)
                {
                    vipProbationItem = itemLists[i];
                }
            }
            if (vipProbationItem != null)
            {
                // The found GUID goes straight into m_Item rather than through AddItem's table
                // filters and Contains check.
                m_Item.Enqueue(vipProbationItem.ItemGuid);
                if (!m_IsShowing)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                    m_IsShowing = true;
                }
            }
        }

        /// <summary>
        /// Queues a special id only if its CommonItem row is quick-use with a non-negative
        /// UseLogicId and fits the player's menpai; each id is queued at most once. The action is
        /// stored alongside it for GetNowSpecialAction and may be null.
        /// </summary>
        public void AddSpecialId(int itemID, Action action)
        {
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemID);
            if (commonItem == null)
            {
                return;
            }
            if (!commonItem.IsQuickUse)
            {
                return;
            }
            if (commonItem.UseLogicId < 0)
            {
                return;
            }
            if (commonItem.MenPaiRequire > 0 && !EquipUtils.IsFitMenPai(commonItem.MenPaiRequire))
            {
                return;
            }

            if (m_SpecialId.Contains(itemID))
            {
                return;
            }

            m_SpecialId.Enqueue(itemID);
            m_SpecialAction.Enqueue(action);

            if (!m_IsShowing && commonItem.IsQuickUse)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }
        
        /// <summary>
        /// 添加其他特殊item
        /// </summary>
        public void AddOtherSpecialId(int itemID, Action action)
        {
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(itemID);

            if (commonItem.MenPaiRequire > 0 && !EquipUtils.IsFitMenPai(commonItem.MenPaiRequire))
            {
                return;
            }
            if (m_SpecialId.Contains(itemID))
            {
                return;
            }

            m_SpecialId.Enqueue(itemID);
            m_SpecialAction.Enqueue(action);

            if (!m_IsShowing && commonItem.IsQuickUse)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowAutoEquipUI);
                m_IsShowing = true;
            }
        }

        /// <summary>
        /// 删除其他特殊item
        /// </summary>
        public void DelOtherSpecialId(int itemID)
        {
            if (m_SpecialId == null || m_SpecialId.Count <= 0)
            {
                return;
            }
            if (m_SpecialId.Contains(itemID))
            {
                int[] tmpValue = m_SpecialId.ToArray();
                Queue<int> tmpQueue = new Queue<int>();
                Action[] tmpActions = m_SpecialAction.ToArray();
                Queue<Action> tmpActionQueue = new Queue<Action>();
                for (int i = 0; i < tmpValue.Length; i++)
                {
                    if (tmpValue[i] != itemID)
                    {
                        tmpQueue.Enqueue(tmpValue[i]);
                        tmpActionQueue.Enqueue(tmpActions[i]);
                    }
                }
                m_SpecialId = tmpQueue;
                m_SpecialAction = tmpActionQueue;
            }
        }

        /// <summary>
        /// Returns true when m_ZhanJia already holds a piece for the same component, other than
        /// components -1 and 100, whose combat is strictly higher than item's. Equal combat returns
        /// false, so a tying piece can still be queued.
        /// </summary>
        bool CheckZhanJiaCombatInQueue(SMDShenWangEquip item) {
            bool isEquip = false;
            foreach (long guid in m_ZhanJia)
            {
                int seaonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
                SMDShenWangEquip zhanJia = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetZhanJiaByGuid(seaonId, 1, guid);
                if (zhanJia != null
                    && zhanJia.Component != -1
                    && zhanJia.Component != 100&&zhanJia.Component == item.Component)
                {
                    if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(item) < GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(zhanJia))
                    {
                        isEquip = true;
                        break;
                    }
                }
            }
            return isEquip;
        }

        /// <summary>
        /// Returns true when m_Equip already holds a same-component item, other than component 10,
        /// whose combat is equal to or higher than item's. Unlike the ZhanJia check, a tie blocks
        /// the new item.
        /// </summary>
        bool ChackCombatInQueue(CItem item)
        {
            bool isEquip = false;
            foreach (long guid in m_Equip)
            {
                CItem itemAtt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(guid);
                if (itemAtt != null && item.GetEquipAttrTab != null
                    && itemAtt.GetEquipAttrTab != null
                    && itemAtt.GetEquipAttrTab.Component != 10
                    && itemAtt.GetEquipAttrTab.Component == item.GetEquipAttrTab.Component)
                {
                    if (item.GetCombatValue() <= itemAtt.GetCombatValue())
                    {
                        isEquip = true;
                        break;
                    }
                }
            }
            return isEquip;
        }
        //判断当前战斗力是否大于穿戴装备
        public bool CombatIsHighWithEquipedZhanJia(SMDShenWangEquip item) {
            bool isHighCombat = false;
            int seasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
            if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetSMDShenWangEquip(seasonId,1) == null) {
                return isHighCombat;
            }

           SMDShenWangEquip oldValue = GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipedZhanJiaByComponent(seasonId,item.Component);
            if (oldValue == null) {
                isHighCombat = true;
            }
            else if (GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(oldValue) < GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetEquipCombat(item)) {
                isHighCombat = true;
            }

            return isHighCombat;
        }

        //判断当前战斗力是否大于穿戴装备
        public bool CombatIsHeighInEquipedItem(CItem item)
        {
            bool isHighCombat = false;
            CItemContainer equipPack = GameManager.gameManager.PlayerDataPool.EquipPack;

            if (item.GetEquipAttrTab == null)
            {
                return isHighCombat;
            }
            CItem oldValue = equipPack.GetEquipedItemByComponent(item.GetEquipAttrTab.Component);

            if (oldValue == null)
            {
                isHighCombat = true;
            }
            else if (item.GetCombatValue() > oldValue.GetCombatValue())
            {
                isHighCombat = true;
            }

            return isHighCombat;

        }

        /// <summary>
        /// Drops only the head of the look queue, so the next look item becomes current;
        /// RemoveLookEquip below empties the whole queue instead.
        /// </summary>
        public void DeleteLookEquip()
        {
            if (m_LookEquip.Count > 0)
            {
                m_LookEquip.Dequeue();
            }
        }

        public void RemoveLookEquip()
        {
            m_LookEquip.Clear();
        }

        /// <summary>
        /// Called once the current equipment prompt is finished; does nothing when the queue is
        /// empty.
        /// </summary>
        public void EndAutoEquip()
        {
            if (m_Equip.Count > 0)
            {
                m_Equip.Dequeue();
            }
        }

        public void DeleteLookZhanJia()
        {
            if (m_LookZhanJia.Count > 0)
            {
                m_LookZhanJia.Dequeue();
            }
        }

        public void RemoveLookZhanJia()
        {
            m_LookZhanJia.Clear();
        }

        /// <summary>
        /// Drops the current ZhanJia head so GetNowZhanJia moves to the next queued piece.
        /// </summary>
        public void EndAutoZhanJia() {
            if(m_ZhanJia.Count > 0) {
                m_ZhanJia.Dequeue();
            }
        }

        public void EndAutoUseItem()
        {
            if (m_Item.Count <= 0)
            {
                return;
            }
            m_Item.Dequeue();
        }

        /// <summary>
        /// Dequeues both special queues together so the id and action heads stay paired.
        /// </summary>
        public void EndAutoUseSpecial()
        {
            if (m_SpecialId.Count <= 0)
            {
                return;
            }
            m_SpecialId.Dequeue();
            m_SpecialAction.Dequeue();
        }

        /// <summary>
        /// Resolves the head GUID against the backpack at call time. It can return null while
        /// IsAnyEquip is true if that item has left the backpack, so callers need to handle null
        /// even with a non-empty queue.
        /// </summary>
        public CItem GetNowEquip()
        {
            if (m_Equip.Count <= 0)
            {
                return null;
            }
            return GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(m_Equip.Peek());
        }
        
        public CItem GetNowLookEquip()
        {
            if (m_LookEquip.Count <= 0)
            {
                return null;
            }
            return GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(m_LookEquip.Peek());
        }

        /// <summary>
        /// Looks the head GUID up in the current season, so a piece queued under an earlier season
        /// may resolve to null.
        /// </summary>
        public SMDShenWangEquip GetNowZhanJia() {
            if(m_ZhanJia.Count <= 0) {
                return null;
            }
          
            int seasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;
            return GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetZhanJiaByGuid(seasonId,1, m_ZhanJia.Peek());
        }

        public SMDShenWangEquip GetNowLookZhanJia() {
            if(m_LookZhanJia.Count <= 0) {
                return null;
            }
            int seasonId = GameManager.gameManager.PlayerDataPool.ZhanJiaData.CurrSeasonId;

            return GameManager.gameManager.PlayerDataPool.ZhanJiaData.GetZhanJiaByGuid(seasonId,1, m_LookZhanJia.Peek());
        }

        public CItem GetNowItem()
        {
            if (m_Item.Count <= 0)
            {
                return null;
            }
            return GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(m_Item.Peek());
        }

        /// <summary>
        /// Returns 0 when nothing is queued, since the queue holds plain ints.
        /// </summary>
        public int GetNowSpecial()
        {
            if (m_SpecialId.Count <= 0)
            {
                return 0;
            }
            return m_SpecialId.Peek();
        }

        public Action GetNowSpecialAction()
        {
            if (m_SpecialAction.Count <= 0)
            {
                return null;
            }
            return m_SpecialAction.Peek();
        }

        public bool IsAnyEquip()
        {
            return m_Equip.Count > 0;
        }
        public bool IsAnyZhanJia() {
            return m_ZhanJia.Count > 0;
        }

        public bool IsAnyItem()
        {
            return m_Item.Count > 0;
        }

        public bool IsAnyLookEquip()
        {
            return m_LookEquip.Count > 0;
        }
        public bool IsAnyLookZhanJia() {
            return m_LookZhanJia.Count > 0;
        }



        public bool IsAnySpecial()
        {
            return m_SpecialId.Count > 0;
        }
    }
    /// <summary>
    /// Holds one stone set into equipment: its id, level and the combined equipment-and-hole index.
    /// </summary>
    public class EquipSetStone
    {
        public int Id { get; private set; }
        public int Level;
        /// <summary>
        /// Packs component and hole as component * 2 + hole, so each component has holes 0 and 1;
        /// the value 7 gives component 3 and hole 1.
        /// </summary>
        public int EquipAndHoleIndex { get; private set; }
        public int EquipComponent
        {
            get
            {
                return EquipAndHoleIndex / 2;
            }
        }
        public int HoleIndex
        {
            get
            {
                return EquipAndHoleIndex % 2;
            }
        }

        public EquipSetStone(int nId, int nLevel, int equipHoleIndex)
        {
            SetStoneData(nId, nLevel, equipHoleIndex);
        }
        /// <summary>
        /// Builds an independent copy from another stone's current values.
        /// </summary>
        public EquipSetStone(EquipSetStone copied)
        {
            SetStoneData(copied.Id, copied.Level, copied.EquipAndHoleIndex);
        }
        /// <summary>
        /// Overwrites all three values at once; Id and EquipAndHoleIndex can only change through
        /// here, while Level is a public field.
        /// </summary>
        public void SetStoneData(int nId, int nLevel, int equipHoleIndex)
        {
            this.Id = nId;
            this.Level = nLevel;
            this.EquipAndHoleIndex = equipHoleIndex;
        }
    }

}
