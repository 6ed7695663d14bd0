/*
 * Applies a ShenShi level-up reply by writing the node id, level, used points and system id and
 * points into ShenShiData.
 */
namespace Shark
{
    public class GC_ShenShiLevelUp_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_ShenShiLevelUp_Ret ret = msg as GC_ShenShiLevelUp_Ret;
            if (ret == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ShenShiData.LevelUpShenShi(ret.Id, ret.Level, ret.UsedPoint, ret.ShenShiSystemId, ret.ShenShiSystemPoint);
            // Fired with the node id after the data is written, before the red-point recheck and
            // the ShenShi red-point event.
            CEventManager.Instance.FireEvent(EEventType.Event_ShenShiLevelUp, ret.Id);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShiRedPoint);
        }
    }
}
