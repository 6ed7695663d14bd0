/*
 * Ends a guild defence battle. It queues the end message in CopySceneEndData and tells
 * GuildDefenceBattle it has ended. It then fires events to open the boss-scene minimap and to hide
 * the left mission panel.
 */
using Shark;

/// <summary>
/// 帮派守卫领土战结束
/// </summary>
public class GC_GuildDefenceBattleEndHandler
{
    public static void Execute(object msg)
    {
        GC_GuildDefenceBattleEnd data = msg as GC_GuildDefenceBattleEnd;
        if (data == null)
            return;
        GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(data);
        GameManager.gameManager.GuildManager.GuildDefenceBattle.OnEnd();
        //显示小地图boss战场
        CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapBossScene);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowHideLeftMissionPanel, false);
    }
}
