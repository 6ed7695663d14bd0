/*
 * Adds the unit returned by a ShenZhiJing level-up request to the YuanShen data, then fires events
 * so the ShenShi red point and ShenZhiJing unit views refresh.
 */
namespace Shark
{
    public class GC_RequrestShenZhiJingLevelUp_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_RequrestShenZhiJingLevelUp_Ret ret = msg as GC_RequrestShenZhiJingLevelUp_Ret;
            if (ret == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.YuanShenData.AddBallUnit(ret.ShenZhiJingUnit);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenShiRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenZhiJingUnit);
        }
    }

}
