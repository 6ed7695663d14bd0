/*
 * Handles a GC_QQDaTingReward_Ret reply. If the cast succeeds, it fires Event_QQDaTingRewardInit
 * with the reward Id and then a QQ game red-point check.
 */
namespace Shark
{
    public class GC_QQDaTingReward_Ret_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_QQDaTingReward_Ret gcmsg = msg as GC_QQDaTingReward_Ret;
            if (gcmsg == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent<int>(EEventType.Event_QQDaTingRewardInit, gcmsg.Id);
            CEventManager.Instance.FireEvent(EEventType.Event_CheckQQGameRedPoint);
        }
    }
}
