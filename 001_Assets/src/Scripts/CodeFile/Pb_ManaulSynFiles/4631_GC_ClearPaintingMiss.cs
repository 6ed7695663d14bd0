/*
 * Syncs the ZhanJia painting data sent when missions are cleared, then fires the immediate check
 * of all red points.
 */
using Shark;

public class GC_ClearPaintingMissHandler
{
    public static void Execute(object msg)
    {
        GC_ClearPaintingMiss GC_ClearPaintingMiss = msg as GC_ClearPaintingMiss;
        if (GC_ClearPaintingMiss == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SysZhanJiaPaintingData(GC_ClearPaintingMiss.ZhanJiaPaintingData);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
