/// <summary>
/// Stores the announcement from the reply without checking its Result. It then fires
/// Event_ShowAnnouncementList carrying the Result for listeners.
/// </summary>
public class GC_GetGuildAnnouncement_RetHandler
{
    /// <summary>
    ///  公告取得 
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_GetGuildAnnouncement_Ret data = (msg as Shark.GC_GetGuildAnnouncement_Ret);
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.SetGuildAnnouncement(data.Announcement);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowAnnouncementList, data.Result);
    }
}
