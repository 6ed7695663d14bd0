/*
 * On a collection refresh, stores the next time in GuildRefineForce and fires the stage update. It
 * then breaks the group-points action and fires the progress-bar open and break events, in that
 * order.
 */
using Shark;
/// <summary>
/// 帮派炼气采集刷新
/// </summary>
public class GC_RefreshGuideCollectionHandler{
    public static void Execute(object msg){
        GC_RefreshGuideCollection data = msg as GC_RefreshGuideCollection;
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.GuildRefineForce.SetNextTime(data.NextTime);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuildGasRefiningStage);
        GameManager.gameManager.GroupPointsManager.OnBreak();
        CEventManager.Instance.FireEvent(EEventType.Event_ProgressBarOpenNotify);
        CEventManager.Instance.FireEvent(EEventType.Event_BreakProgressBar);
    }
}
