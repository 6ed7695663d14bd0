/// <summary>
/// Passes the reply's Result and inheritor name to listeners through Event_ChiefQuitGuild, storing
/// nothing locally.
/// </summary>
public class GC_GetGuildInheritor_RetHandler
{
    /// <summary>
    ///   身为帮主请求退出帮派
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_GetGuildInheritor_Ret data = (msg as Shark.GC_GetGuildInheritor_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_ChiefQuitGuild, data.Result, data.InheritorName);
    }
}
