/*
 * Applies an updated equipment item from the server to whichever pack holds it, then notifies
 * listeners.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;

public class GC_UpdateItem_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_UpdateItem_Ret mc = msg as Shark.GC_UpdateItem_Ret;
        if (mc == null)
            return;

        if (mc.Equip != null)
        {
            SMDEquipItem equip = mc.Equip;
            // The equip pack is searched first. If the guid is absent there, the back pack is
            // updated and then read back, so the add event carries the refreshed back-pack item.
            CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetItemByGuid(equip.ItemGuid);

            if (item == null)
            {
                GameManager.gameManager.PlayerDataPool.BackPack.UpdateItem(equip);
                item = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(equip.ItemGuid);
            }
            else
            {
                GameManager.gameManager.PlayerDataPool.EquipPack.UpdateItem(equip);
            }

            CEventManager.Instance.FireEvent<CItem>(EEventType.Event_AddItem, item);
        }

        // This event fires whether or not Equip was present, passing mc.Equip as received.
        CEventManager.Instance.FireEvent<SMDEquipItem>(EEventType.Event_EquipStepUpSuccess, mc.Equip);
    }
}
