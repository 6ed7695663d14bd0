/*
 * Fills PeiShi data from a sync message, passing the current head and chat ids and the full unit
 * list to player data in one call.
 */
using Games.GlobeDefine;
using Shark;

public class GC_SyncPeiShiData_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_SyncPeiShiData mc = msg as Shark.GC_SyncPeiShiData;
        if (mc == null)
            return;

        // 当前配饰数据
        GameManager.gameManager.PlayerDataPool.PeiShiData.FillPeiShiData(mc.CurHeadPeiShiId,
            mc.CurChatPeiShiId, mc.PeiShiList);
    }
}
