/// <summary>
/// Loads the player's XingYun data from a server message. It then passes the extra count and bless
/// event state into the same data object, rechecks the QiYuan red point and fires its update event.
/// </summary>
public class GC_XingYunUserData_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_XingYunUserData_Ret GC_XingYunUserData_Ret = msg as Shark.GC_XingYunUserData_Ret;
        if (GC_XingYunUserData_Ret == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.XingyunData.InitXingYunData(GC_XingYunUserData_Ret.XingYunUserData);
        // This event fires before the extra count and bless state below are passed in.
        CEventManager.Instance.FireEvent(EEventType.Event_XingYunExtraData,null);
        GameManager.gameManager.PlayerDataPool.XingyunData.GetExtraCount(GC_XingYunUserData_Ret.XingYunUserData.XingYunExtraCount);
        GameManager.gameManager.PlayerDataPool.XingyunData.BGetBlessEventReward(GC_XingYunUserData_Ret.XingYunUserData.XingYunBlessEventData.XingYunBlessEventState);
        GameManager.gameManager.UpAndRedPointManager.CheckQiYuanRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanRedPoint, null);
    }
}
