/*
 * Forwards the whole reply to Event_QiYuanBaoGe_AwardRecord listeners without storing any of it.
 */
using Shark;

public class GC_OpenQiYuanBaoGe_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_OpenQiYuanBaoGe_Ret vMsg = msg as GC_OpenQiYuanBaoGe_Ret;
        if (null == vMsg)
        {
            return;
        }

        CEventManager.Instance.FireEvent<GC_OpenQiYuanBaoGe_Ret>(EEventType.Event_QiYuanBaoGe_AwardRecord, vMsg);
    }
}
