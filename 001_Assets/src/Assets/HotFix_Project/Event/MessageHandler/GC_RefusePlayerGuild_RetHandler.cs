/// <summary>
/// Only a zero Result replaces the stored proposer list with the one sent back.
/// Event_RefusePlayerToGuild fires with the Result in all cases.
/// </summary>
public class GC_RefusePlayerGuild_RetHandler
{
    /// <summary>
    ///    拒绝申请
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_RefusePlayerGuild_Ret data = (msg as Shark.GC_RefusePlayerGuild_Ret);
        if (data == null)
            return;
        if (data.Result == 0)
            GameManager.gameManager.GuildManager.SetGuildProposers(data.Proposers);
        CEventManager.Instance.FireEvent(EEventType.Event_RefusePlayerToGuild, data.Result);
    }
}
