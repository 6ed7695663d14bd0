/*
 * Switches the current favourite equipment set to the index the server confirmed, then fires both
 * quick-change events so views reading CurrentFavIndex redraw.
 */
using Games.Data;
using Games.Item;
using Games.GlobeDefine;

public class GC_QuickChangeFavEquip_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_QuickChangeFavEquip_Ret vMsg = msg as Shark.GC_QuickChangeFavEquip_Ret;
        if (vMsg == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.SuitEquipData.CurrentFavIndex = vMsg.Index;

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickChangeEquip);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickChangeFavEquip);
    }
}
