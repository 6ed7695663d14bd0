/// <summary>
/// Records whether claiming the bless event reward succeeded and fires the reward state event. It
/// then rechecks the QiYuan red point and fires its update event.
/// </summary>
public class GC_XingYunGetBlessEventReward_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_XingYunGetBlessEventReward_Ret GC_XingYunGetBlessEventReward_Ret = msg as Shark.GC_XingYunGetBlessEventReward_Ret;
        if (GC_XingYunGetBlessEventReward_Ret == null)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.XingyunData.BGetBlessEventReward(GC_XingYunGetBlessEventReward_Ret.IsSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRewardState, null);
        // The check runs before the event that announces it.
        GameManager.gameManager.UpAndRedPointManager.CheckQiYuanRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanRedPoint, null);
    }
}
