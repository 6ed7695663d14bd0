/*
 * Syncs the painting mission reward list into the ZhanJia data, then fires the immediate check of
 * all red points.
 */
using Shark;

public class GC_SysPaintingMissHandler
{
    public static void Execute(object msg)
    {
        GC_SysPaintingMiss GC_SysPaintingMiss = msg as GC_SysPaintingMiss;
        if (GC_SysPaintingMiss == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.ZhanJiaData.SysPaintingMission(GC_SysPaintingMiss.PaintingRewDataList);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint_RightNow);
    }
}
