/*
 * On the double-treasure reply, shows tip 2040467 and fires the double-treasure event; the
 * message's fields are not read.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_DoubleTreasure_RetHandler
{
    public static void Execute(object msg)
    {
        GC_DoubleTreasure_Ret _Ret = msg as GC_DoubleTreasure_Ret;

        if (_Ret == null)
        {
            return;
        }
        MessageTipManager.ShowTips(2040467);
        CEventManager.Instance.FireEvent(EEventType.Event_EDoubleTreasure);
    }
}
