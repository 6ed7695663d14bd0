/*
 * Records the newly unlocked favourite equipment slot with its active flag, makes it the current
 * favourite index, and fires both quick-change events so views switch to it.
 */
using Games.GlobeDefine;

public class GC_UnLockFavEquipPos_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_UnLockFavEquipPos_Ret vMsg = msg as Shark.GC_UnLockFavEquipPos_Ret;
        if (vMsg == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.SuitEquipData.AddCollectionSuitEquipData(vMsg.Index, vMsg.IsActive);

        GameManager.gameManager.PlayerDataPool.SuitEquipData.CurrentFavIndex = vMsg.Index;

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickChangeEquip);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickChangeFavEquip);
    }
}
