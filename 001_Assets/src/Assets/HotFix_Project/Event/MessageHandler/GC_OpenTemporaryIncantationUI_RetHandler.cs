/*
 * Forwards the reply's Result and temporary incantation unit through
 * Event_GuildTemporaryAttrList_Ret and caches nothing.
 */
using Shark;

public class GC_OpenTemporaryIncantationUI_RetHandler
{
    /// <summary>
    /// 打开临时加成界面
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_OpenTemporaryIncantationUI_Ret data = (msg as Shark.GC_OpenTemporaryIncantationUI_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_GuildTemporaryAttrList_Ret, data.Result, data.TemporaryIncantationUnit);
    }
}
