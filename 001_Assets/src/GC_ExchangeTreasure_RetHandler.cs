/*
 * On the exchange-treasure reply, fires the exchange event only; the message is type-checked but
 * its fields are not read.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_ExchangeTreasure_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ExchangeTreasure_Ret _Ret = msg as GC_ExchangeTreasure_Ret;

        if (_Ret == null)
        {
            return;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_EChangeTreasure);
    }
}
