/*
 * Syncs the collect counts and submit type into CSQingXuanData, fires
 * Event_QXuanUpdateZhenYingPanel and refreshes the main player's collect state.
 */
using Shark;

public class GC_SyncBattlefieldCollectHandler
{
    public static void Execute(object msg)
    {
        GC_SyncBattlefieldCollect gC_SyncBattlefieldCollect = msg as GC_SyncBattlefieldCollect;
        // A message without BattlefieldData is dropped as a whole.
        if (gC_SyncBattlefieldCollect == null || gC_SyncBattlefieldCollect.BattlefieldData == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.CSQingXuanData.SyncQingXuanCollectData(gC_SyncBattlefieldCollect.BattlefieldData.CollectNum, gC_SyncBattlefieldCollect.BattlefieldData.SeniorCollectNum, gC_SyncBattlefieldCollect.BattlefieldData.SubmitType);
        CEventManager.Instance.FireEvent(EEventType.Event_QXuanUpdateZhenYingPanel);
        ObjManager.Instance.MainPlayer.UpdateQXCollectState();
    }
}
