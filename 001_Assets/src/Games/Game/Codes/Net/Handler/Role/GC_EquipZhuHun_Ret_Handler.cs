/*
 * Writes the equipment item from a ZhuHun reply into the equip pack. It then reads the item back
 * by guid and fires the ZhuHun level-up event with that pack item.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_EquipZhuHun_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_EquipZhuHun_Ret mc = msg as Shark.GC_EquipZhuHun_Ret;
        if (mc == null)
            return;

        GameManager.gameManager.PlayerDataPool.EquipPack.UpdateItem(mc.EquipItem);
        CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(mc.EquipItem.ItemGuid);

        CEventManager.Instance.FireEvent<CItem>(EEventType.Event_OnZhuHunLevelUp, item);
    }
}
