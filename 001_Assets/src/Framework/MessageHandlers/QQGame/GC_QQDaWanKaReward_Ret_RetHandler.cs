/*
 * On a GC_QQDaWanKaReward_Ret reply, fires three events in this order: the claim-success event
 * with the message Id, the DaWanKa info request event, and the QQ game red-point check. A message
 * of any other type is ignored.
 */
namespace Shark
{
    public class GC_QQDaWanKaReward_Ret_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_QQDaWanKaReward_Ret gcmsg = msg as GC_QQDaWanKaReward_Ret;
            if (gcmsg == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent<int>(EEventType.Event_QQDaWanKaLingquSuccess, gcmsg.Id);
            CEventManager.Instance.FireEvent(EEventType.Event_OnRequestDaWanKaInfo);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckQQGameRedPoint);
        }
    }
}
