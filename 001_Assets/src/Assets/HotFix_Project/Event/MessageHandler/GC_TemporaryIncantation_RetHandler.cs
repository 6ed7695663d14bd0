/*
 * Forwards a temporary-incantation request reply as the guild temporary-attribute request event,
 * passing only its result.
 */
using Shark;

public class GC_TemporaryIncantation_RetHandler
{
    /// <summary>
    ///请求临时增益属性返回
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_TemporaryIncantation_Ret data = (msg as Shark.GC_TemporaryIncantation_Ret);
        // A null or differently typed message is dropped.
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_GuildTemporaryAttrRequest_Ret, data.Result);
    }
}
