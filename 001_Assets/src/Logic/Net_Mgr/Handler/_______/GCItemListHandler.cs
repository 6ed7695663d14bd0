/*
 * Rebuilds the client inventory from a full item list. The backpack, equipped pack and temporary
 * bag are cleared first, so the message replaces their contents rather than merging. They are then
 * refilled, the temporary bag is sorted, and the warehouse and suit data are loaded. The backpack
 * is sorted before the update events and the player's item refresh run.
 */
using Shark;
using Games.Item;

public class GCItemListHandler
{
    public static void Execute(object msg)
    {
        GC_ItemList ret = msg as GC_ItemList;
        if (ret == null)
        {
            return;
        }
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        playerData.BackPack.ClearItem();
        playerData.EquipPack.ClearItem();
        playerData.TmpBackPack.ClearItem();
        playerData.BackPack.AddItem(ret.m_lstEquipItemInBag);
        playerData.BackPack.AddItem(ret.m_lstComItemInBag);
        playerData.EquipPack.AddItem(ret.m_lstEquipItemEquiped);
        playerData.TmpBackPack.AddTmpComItem(ret.m_lstComItemInTmpBag);
        playerData.TmpBackPack.AddTmpEquipItem(ret.m_lstEquipItemInTmpBag);
        playerData.TmpBackPack.SortTmpItem();
        playerData.WarehouseData.InitWarehouseList(ret.m_lstWarehouseComItem, ret.m_lstWarehouseEquip);
        // Suit data is not cleared in this handler, so each entry of the equipped and favourite
        // lists is appended as sent.
        for (int i = 0; i < ret.m_lstEquipItemWithIndex.Count; i++)
        {
            playerData.SuitEquipData.AddEquipSuitEquipData(ret.m_lstEquipItemWithIndex[i]);
        }
        for (int j = 0; j < ret.m_lstEquipItemFaved.Count; j++)
        {
            playerData.SuitEquipData.AddCollectionSuitEquipData(ret.m_lstEquipItemFaved[j]);
        }
        ItemTool.ItemSort(GameManager.gameManager.PlayerDataPool.BackPack.GetList());
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTmpBagItem, null);
        CEventManager.Instance.FireEvent(EEventType.Event_BlessingRoleRed, null);
        Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.OnItemChange();
        }
    }
}
