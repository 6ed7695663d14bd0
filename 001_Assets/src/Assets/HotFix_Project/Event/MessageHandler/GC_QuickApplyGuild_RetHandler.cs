/// <summary>
/// Rechecks guild red points, then fires Event_QuickApplyGuild with the Result, guild ID and guild
/// name, whatever the Result. No tip is shown here.
/// </summary>
public class GC_QuickApplyGuild_RetHandler
{
    /// <summary>
    /// 快速申请  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_QuickApplyGuild_Ret data = (msg as Shark.GC_QuickApplyGuild_Ret);
        if (data == null)
            return;
        GameManager.gameManager.UpAndRedPointManager.CheckGuild();
        CEventManager.Instance.FireEvent(EEventType.Event_QuickApplyGuild,data.Result,data.GuildId,data.GuildName);
    }
}
