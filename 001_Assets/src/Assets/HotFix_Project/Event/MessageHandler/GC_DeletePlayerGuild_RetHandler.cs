/// <summary>
/// Handles the reply to removing a guild member. On a zero Result the member data is replaced from
/// the message and UI 105 closes. Event_DelelteGuildMember fires with the Result either way.
/// </summary>
public class GC_DeletePlayerGuild_RetHandler
{
    /// <summary>
    /// 踢掉帮派中玩家  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_DeletePlayerGuild_Ret data = (msg as Shark.GC_DeletePlayerGuild_Ret);
        if (data == null)
            return;
        if (data.Result == 0)
        {
            GameManager.gameManager.GuildManager.SetGuildMemberData(data.GuildData);
            UIManager.CloseUI(105);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_DelelteGuildMember, data.Result);
    }
}
