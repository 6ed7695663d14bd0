/*
 * Reacts to the reply by firing three refresh events for the Monday lucky-draw icons and the
 * common activity menu; no message field is read.
 */
using Shark;
using MessageSvrDefine_Imp_Client;

public class GC_CancelMondayLuckDrawNewIcon_RetHnadler
{
    public static void Execute(object msg)
    {
        GC_CancelMondayLuckDrawNewIcon_Ret _Ret = msg as GC_CancelMondayLuckDrawNewIcon_Ret;
        if (_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawRollNewIcon);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCommonActivityMenu);
        CEventManager.Instance.FireEvent(EEventType.Event_MondayLuckDrawSelectItemNewIcon);
    }
}
