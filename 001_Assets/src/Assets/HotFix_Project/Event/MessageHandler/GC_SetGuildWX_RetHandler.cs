/*
 * Forwards the reply's Result through Event_SetGuildWx without changing any guild state.
 */
using Shark;

public class GC_SetGuildWX_RetHandler
{
    /// <summary>
    /// 设置帮派助力微信   
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_SetGuildWx_Ret data = (msg as Shark.GC_SetGuildWx_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_SetGuildWx, data.Result);
    }
}
