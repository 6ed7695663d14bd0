/*
 * Hands the full data reply to XingYuRacingManager.SetXingYuData, then fires the data refresh and
 * ShenYu red-point events.
 */
using Shark;

//星愈赛车数据回包
public class GC_XingYuData_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuData_Ret vMsg = msg as GC_XingYuData_Ret;
        if (null == vMsg)
            return;

        GameManager.gameManager.XingYuRacingManager.SetXingYuData(vMsg);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);
    }
}
