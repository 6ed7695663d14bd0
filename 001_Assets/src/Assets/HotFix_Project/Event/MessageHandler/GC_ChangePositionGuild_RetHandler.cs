/// <summary>
/// Handles the guild position change reply. A zero Result applies the position to the up and down
/// player IDs and closes UI 105. Event_ChangeGuildPosition then fires with the Result, position and
/// down player ID. The honor guild title refreshes whenever the player data pool exists.
/// </summary>
public class GC_ChangePositionGuild_RetHandler
{
    /// <summary>
    ///帮派官职变动等消息
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_ChangePositionGuild_Ret data = (msg as Shark.GC_ChangePositionGuild_Ret);
        if (data == null)
            return;
        if(data.Result == 0)
        {
            GameManager.gameManager.GuildManager.ChangeMemberPosition(data.GuildPosition, data.UpPlayerId, data.DownPlayerId);
            UIManager.CloseUI(105);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildPosition, data.Result, data.GuildPosition, data.DownPlayerId);
        if(GameManager.gameManager.PlayerDataPool != null)
            GameManager.gameManager.PlayerDataPool.HonorData.UpdateGuildTile();
    }
}
