/*
 * Passes the update reply to XingYuRacingManager.UpdateXingYuData, then fires the data refresh and
 * the ShenYu red-point events.
 */
using Shark;

//更新益赛车数据回包
public class GC_UpdateXingYuData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateXingYuData_Ret vMsg = msg as GC_UpdateXingYuData_Ret;
        if (null == vMsg)
            return;

        GameManager.gameManager.XingYuRacingManager.UpdateXingYuData(vMsg);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);
    }
}
