/// <summary>
/// Forwards the disband reply's Result to listeners through Event_DisbandGuild and changes no local
/// guild state.
/// </summary>
public class GC_DisbandGuild_RetHandler
{
    /// <summary>
    ///解散帮派  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_DisbandGuild_Ret data = (msg as Shark.GC_DisbandGuild_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_DisbandGuild, data.Result);
    }
}
