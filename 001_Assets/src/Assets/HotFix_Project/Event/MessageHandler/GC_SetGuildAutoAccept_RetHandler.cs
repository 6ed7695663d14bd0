/// <summary>
/// Stores the auto-accept flag from the reply without checking its Result. It then fires
/// Event_SetAutoAccept with the Result.
/// </summary>
public class GC_SetGuildAutoAccept_RetHandler
{
    /// <summary>
    ///帮派自动接受  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_SetGuildAutoAccept_Ret data = (msg as Shark.GC_SetGuildAutoAccept_Ret);
        if (data == null)
            return;
        GameManager.gameManager.GuildManager.SetGuildAutoAccept(data.IsAutoAccept);
        CEventManager.Instance.FireEvent(EEventType.Event_SetAutoAccept, data.Result);
    }
}
