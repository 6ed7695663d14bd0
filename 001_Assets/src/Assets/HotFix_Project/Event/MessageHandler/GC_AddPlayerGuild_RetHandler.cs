/// <summary>
/// Handles the reply to accepting a guild applicant. On a zero Result it replaces the guild member
/// data and shows tip 3224 with the added player's name. Event_AddPlayerToGuild then fires with the
/// Result, whatever its value.
/// </summary>
public class GC_AddPlayerGuild_RetHandler
{
    /// <summary>
    ///    同意加入帮派
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_AddPlayerGuild_Ret data = (msg as Shark.GC_AddPlayerGuild_Ret);
        if (data == null)
            return;
        if (data.Result == 0)
        {
            GameManager.gameManager.GuildManager.SetGuildMemberData(data.GuildData);
            string name = GameManager.gameManager.GuildManager.GetNamesByPlayerId(data.AddedPlayerId);
            MessageTipManager.ShowTips(3224,name);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_AddPlayerToGuild, data.Result);
    }
}
