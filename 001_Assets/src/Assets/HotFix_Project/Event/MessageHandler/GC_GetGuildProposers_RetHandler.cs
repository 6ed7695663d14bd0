/// <summary>
/// Stores the proposer list without checking the Result, then fires Event_ShowProposersList with
/// it. The clear-proposers handler fires the same event.
/// </summary>
public class GC_GetGuildProposers_RetHandler
{
    /// <summary>
    /// 获取帮派申请人列表
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_GetGuildProposers_Ret data = (msg as Shark.GC_GetGuildProposers_Ret);
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.SetGuildProposers(data.Proposers);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowProposersList, data.Result);
    }
}
