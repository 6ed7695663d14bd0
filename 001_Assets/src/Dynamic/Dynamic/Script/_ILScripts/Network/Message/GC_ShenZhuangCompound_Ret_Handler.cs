/*
 * Forwards the whole ShenZhuang compound reply as the event argument, leaving all state changes to
 * that event's listeners.
 */
using Games.GlobeDefine;
using SDataDefine;
using Shark;

public class GC_ShenZhuangCompound_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_ShenZhuangCompound_Ret vMsg = msg as GC_ShenZhuangCompound_Ret;
        if (vMsg == null)
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenZhuangCompound, vMsg);
    }
}
