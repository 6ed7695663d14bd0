/// <summary>
/// Passes the found guild ID to listeners through Event_GetSearchGuild. The reply's Result is
/// neither checked nor forwarded.
/// </summary>
public class GC_SearchGuild_RetHandler
{
    /// <summary>
    ///  搜索帮派
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_SearchGuild_Ret data = (msg as Shark.GC_SearchGuild_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_GetSearchGuild, data.GuildId);
    }
}
