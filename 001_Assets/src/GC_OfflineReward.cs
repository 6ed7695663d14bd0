/*
 * Stores the offline reward info in player data, then opens UI 234 and fires the update event from
 * its open callback, so the panel exists when listeners refresh.
 */
using Shark;
using MessageSvrDefine_Imp_Client;
using Shark;
public class GC_OfflineRewardHandler
{
    public static void Execute(object msg)
    {
        GC_OfflineReward _Ret = msg as GC_OfflineReward;

        if (_Ret == null)
        {
            return;
        }
        GameManager.Instance.PlayerDataPool.OffLineReward = _Ret.RewardInfo;
        UIManager.ShowUI(234, (bSync, vParams) =>
         {
             CEventManager.Instance.FireEvent(EEventType.Event_UpdateOffLineReward);
         });

    }
}
