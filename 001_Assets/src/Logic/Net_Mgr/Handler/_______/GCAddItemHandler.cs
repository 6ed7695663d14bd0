/*
 * Applies a server item grant to the local backpack. Common items are stacked in first, then
 * equipment is added one piece at a time, and each addition fires Event_AddItem. When the main
 * player exists, each common item is either used at once or handed to AutoEquip. A single tip or
 * fly effect then covers the last common item, using the summed added count. Each equipment piece
 * gets its own tip and goes to AutoEquip, and the scene, item and skill refresh hooks run only
 * after every item is in the bag.
 */
using Shark;
using Games.LogicObj;
using Games.Item;

public class GCAddItemHandler
{
    public static void Execute(object msg)
    {
        GC_Add_ITEM ret = msg as GC_Add_ITEM;
        if (ret == null)
        {
            return;
        }
        Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        CItemContainer backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        int level = GameManager.gameManager.PlayerDataPool.RealmData.Level;
        int vipLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        // item keeps the last entry added, so the tip after the loop uses the final common item's
        // id, while addedCount sums what every entry actually stacked.
        CItem item = null;
        int addedCount = 0;
        for (int i = 0; i < ret.m_lstComItem.Count; i++)
        {
            int leftCount = 0;
            item = backPack.AddItem(ret.m_lstComItem[i], out leftCount);
            CEventManager.Instance.FireEvent(EEventType.Event_AddItem, item, null);
            // leftCount is the part that did not fit; for example, ItemCount 10 with leftCount 3
            // adds 7 to the total.
            addedCount += ret.m_lstComItem[i].ItemCount - leftCount;
            if (mainPlayer != null)
            {
                if (item.GetCommonItemTab.UseLogicId == 20 && !item.GetCommonItemTab.IsUseOnGet)
                {
                    // The skin id is the item id with its last digit replaced by Sex - 1; for
                    // example, id 123456789 with Sex 2 gives 123456780 + 1 = 123456781.
                    int dataId = item.ItemId / 10 * 10 + (GameManager.gameManager.PlayerDataPool.AttrData.Sex - 1);
                    FB_PlayerSkinBase skinData = FB_PlayerSkinBaseProvider.Instance.GetDataById(dataId);
                    if (skinData != null && skinData.EquipType == 1)
                    {
                        mainPlayer.UseItem(item, 1, false);
                    }
                }
                else if (item.ItemId == 103100001)
                {
                    if (vipLvl == 0)
                    {
                        mainPlayer.UseItem(item, 1, false);
                    }
                }
                else
                {
                    mainPlayer.AutoEquip.AddItem(item, mainPlayer.MenPai, mainPlayer.BaseAttr.Level, level);
                }
            }
        }
        // item is still null when the message had no common items, so an empty common list shows
        // no tip here.
        if (item != null)
        {
            if (ret.IsNoTip)
            {
                GameManager.gameManager.MessagtTipManager.AddCacheNoTips(item.ItemId, addedCount);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, item, null);
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.get_item, item.ItemId, addedCount, null);
            }
        }
        for (int j = 0; j < ret.m_lstEquip.Count; j++)
        {
            item = backPack.AddEquip(ret.m_lstEquip[j]);
            CEventManager.Instance.FireEvent(EEventType.Event_AddItem, item, null);
            if (ret.IsNoTip)
            {
                GameManager.gameManager.MessagtTipManager.AddCacheNoTips(item.ItemId, 1);
            }
            else
            {
                if (item.GetQuality() >= 3)
                {
                    GameManager.gameManager.MessagtTipManager.ShowEquipTip(item);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, item, null);
                }
                GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.get_item, item.ItemId, 1, null);
            }
            if (mainPlayer != null)
            {
                mainPlayer.AutoEquip.AddEquip(item, mainPlayer.MenPai, mainPlayer.BaseAttr.Level, level);
            }
        }
        if (GameManager.Instance.RunningScene == 116)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryItem, null);
        }
        GameManager.Instance.OnItemAdd();
        if (mainPlayer != null)
        {
            mainPlayer.OnItemChange();
            mainPlayer.OnSkillChange();
        }
    }
}
