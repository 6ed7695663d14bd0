/*
 * Reacts to a decompose reply by firing four card-expansion refresh events in a fixed order; the
 * message's contents are not read, only its type is checked.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_DecomposeXianYuZhiYi_Handler
{
    public static void Execute(object msg)
    {
        GC_DecomposeXianYuZhiYi _Ret = msg as GC_DecomposeXianYuZhiYi;

        if (_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CardExpandIDecomposeSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardExpanedTabRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardExpanedMoney);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
    }
}
