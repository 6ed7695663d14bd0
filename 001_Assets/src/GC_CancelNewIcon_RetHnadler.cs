/*
 * Reacts to the cancel-new-icon reply by firing refresh events for the common activity menu, the
 * activity menu and the common menu list; no field is read.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_CancelNewIcon_RetHnadler
{
    public static void Execute(object msg)
    {
        GC_CancelNewIcon_Ret _Ret = msg as GC_CancelNewIcon_Ret;

        if (_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCommonActivityMenu);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
        CEventManager.Instance.FireEvent(EEventType.Event_CommonUpdateMenuList);
    }
}
