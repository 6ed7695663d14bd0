/// <summary>
/// A zero Result sets the personal shared red count to 0. Event_GetGuildSharedRed fires with the
/// Result in every case.
/// </summary>
public class GC_GetDividend_RetHandler
{
    /// <summary>
    ///帮派分红
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        Shark.GC_GetDividend_Ret data = (msg as Shark.GC_GetDividend_Ret);
        if (data == null)
            return;
        if(data.Result == 0)
            GameManager.gameManager.GuildManager.SetPersonalGuildSharedRedNum(0);
        CEventManager.Instance.FireEvent(EEventType.Event_GetGuildSharedRed, data.Result);
    }
}
