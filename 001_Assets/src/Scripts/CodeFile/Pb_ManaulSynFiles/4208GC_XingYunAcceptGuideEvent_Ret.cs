/// <summary>
/// Applies an accepted guide event. The daily fortune, total fortune and guide event id go to the
/// XingYun data, the accepted flag is set, and the extra-data and red point events follow.
/// </summary>
public class GC_XingYunAcceptGuideEvent_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_XingYunAcceptGuideEvent_Ret GC_XingYunAcceptGuideEvent_Ret = msg as Shark.GC_XingYunAcceptGuideEvent_Ret;
        if (GC_XingYunAcceptGuideEvent_Ret == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.XingyunData.AcceptGuildEvent(GC_XingYunAcceptGuideEvent_Ret.XingYunDailyFortune,
            GC_XingYunAcceptGuideEvent_Ret.XingYunTotalFortune, GC_XingYunAcceptGuideEvent_Ret.XingYunGuideEventId);
        // Set after AcceptGuildEvent, so that call runs while the flag still has its previous
        // value.
        GameManager.gameManager.PlayerDataPool.XingyunData.IsGuildAccept = true;
        CEventManager.Instance.FireEvent(EEventType.Event_XingYunExtraData,null);
        GameManager.gameManager.UpAndRedPointManager.CheckQiYuanRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateQiYuanRedPoint, null);
    }
}
