/// <summary>
/// Updates the stored description only when the reply flags Desc as sent, independent of Result. It
/// then fires Event_SetGuildDesc with the Result.
/// </summary>
public class GC_SetGuildDesc_RetHandler
{
    /// <summary>
    ///帮派宣言  
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_SetGuildDesc_Ret data = (msg as Shark.GC_SetGuildDesc_Ret);
        if (data == null)
            return;
        if(data.DescSpecified)
            GameManager.gameManager.GuildManager.SetGuildDesc(data.Desc);
        CEventManager.Instance.FireEvent(EEventType.Event_SetGuildDesc, data.Result);
    }
}
