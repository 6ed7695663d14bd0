/// <summary>
/// Handles the reply to clearing guild applicants. A zero Result clears the stored proposer list.
/// Both the show and clear proposer-list events then fire with the Result, in that order.
/// </summary>
public class GC_ClearGuildProposers_RetHandler
{
    /// <summary>
    ///申请处理完成  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_ClearGuildProposers_Ret data = (msg as Shark.GC_ClearGuildProposers_Ret);
        if (data == null)
            return;
        if (data.Result == 0)
            GameManager.gameManager.GuildManager.SetGuildProposersClear();
        CEventManager.Instance.FireEvent(EEventType.Event_ShowProposersList, data.Result);
        CEventManager.Instance.FireEvent(EEventType.Event_ClearProposersList, data.Result);
    }
}
