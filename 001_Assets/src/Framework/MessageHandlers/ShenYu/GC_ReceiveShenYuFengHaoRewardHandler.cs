/*
 * Records a claimed ShenYu reward Id through ShenYuData.AddShenYuReward. It then fires the
 * score-reward panel update and the ShenYu red-point events, so both see the list with the new Id.
 */
using Games.LogicObj;

namespace Shark
{
    public class GC_ReceiveShenYuFengHaoRewardHandler
    {
         

        public static void Execute(object msg)
        {
            GC_ReceiveShenYuFengHaoReward gcmsg = msg as GC_ReceiveShenYuFengHaoReward;
            if (gcmsg == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ShenYuData.AddShenYuReward(gcmsg.Id);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuScoreRewardPanel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);
        }
    }
}
