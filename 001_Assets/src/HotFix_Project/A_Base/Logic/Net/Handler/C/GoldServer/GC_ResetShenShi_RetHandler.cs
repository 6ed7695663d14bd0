/*
 * Applies a ShenShi reset reply by passing its used point count to ShenShiData.ResetShenShi, then
 * notifies listeners and rechecks red points.
 */
namespace Shark
{
    public class GC_ResetShenShi_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_ResetShenShi_Ret ret = msg as GC_ResetShenShi_Ret;
            if (ret == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ShenShiData.ResetShenShi(ret.UsedPoint);
            // The data is reset before the event fires, so listeners read the new state.
            CEventManager.Instance.FireEvent(EEventType.Event_ShenShiReset, true);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShiRedPoint);
        }
    }
}
