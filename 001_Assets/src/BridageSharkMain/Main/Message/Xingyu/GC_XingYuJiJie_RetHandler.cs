/*
 * Updates the racing manager with the reply's JiJieInfo and fires the data refresh event.
 */
using Shark;

//益赛车界界回包
public class GC_XingYuJiJie_RetHandler
{
    public static void Execute(object msg)
    {
        GC_XingYuJiJie_Ret vMsg = msg as GC_XingYuJiJie_Ret;
        if (null == vMsg)
            return;

        GameManager.gameManager.XingYuRacingManager.UpdateJiJieInfo(vMsg.JiJieInfo);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateXingYuData);
    }
}
