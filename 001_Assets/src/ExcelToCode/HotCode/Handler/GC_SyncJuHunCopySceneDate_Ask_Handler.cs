/*
 * Syncs JuHun copy scene progress: stage, experience, monster count and battle flag are stored in
 * the pool before the start UI and panel events fire. The tower hint event fires before the pool
 * is updated, so its listeners get the new stage only through the argument.
 */
using Shark;
using Games.GlobeDefine;
using Games;

public class GC_SyncJuHunCopySceneDate_Ask_Handler
{
    public static void Execute(object msg)
    {
        GC_SyncJuHunCopySceneDate_Ask data = msg as GC_SyncJuHunCopySceneDate_Ask;
        if (null == data)
        {
            return;
        }
        
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SetJuHunTowerHint,data.CurStage);
        GameManager.gameManager.PlayerDataPool.JuHunCSData.Stage = data.CurStage;
        GameManager.gameManager.PlayerDataPool.JuHunCSData.Exp = data.Exp;
        GameManager.gameManager.PlayerDataPool.JuHunCSData.MonNum = data.MonNum;
        GameManager.gameManager.PlayerDataPool.JuHunCSData.IsBattle = data.IsBattle;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenJuHunCSStartUI, data.IsBattle);
        CEventManager.Instance.FireEvent(EEventType.Event_SetJuhunPanel);
    }
}
