/*
 * Turns a reply to an Oppo reward draw into an Event_UpdateOppoRewardState event, casting the
 * reward type and result to their enums; other message types are ignored.
 */
namespace Shark
{
    public class GC_DrawOppoReward_Ret_Handler
    {
        public static void Execute(object msg)
        {
            GC_DrawOppoReward_Ret getData = msg as GC_DrawOppoReward_Ret;
            if (getData == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateOppoRewardState, false, (EOppoRewardType)getData.RewardType,
                (EOppoRetType)getData.Result);
        }
    }
}
