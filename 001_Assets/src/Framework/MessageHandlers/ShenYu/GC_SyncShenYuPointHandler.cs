/*
 * Overwrites ShenYuData.ShenYuPoint with the synced value, then fires the global red-point check
 * so the check sees the new point total.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_SyncShenYuPointHandler
    {
         

        public static void Execute(object msg)
        {
            GC_SyncShenYuPoint gcmsg = msg as GC_SyncShenYuPoint;
            if (gcmsg == null)
            {
                return;
            }
            
            GameManager.gameManager.PlayerDataPool.ShenYuData.ShenYuPoint = gcmsg.ShenYuPoint;
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
    }
}
