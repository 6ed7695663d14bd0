/// <summary>
/// Stores the current and next treasure scene ids from the message, then fires the scene change and
/// map tip events.
/// </summary>
public class GC_JiLingSelTreasureScene_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_JiLingSelTreasureScene data = msg as Shark.GC_JiLingSelTreasureScene;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.CurTreasureSceneId = data.CcurTreasureSceneId;
        GameManager.gameManager.PlayerDataPool.JiLingData.NextTreasureSceneId = data.NextTreasureSceneId;
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingChangeTreasureScene);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingUpdateMapTips);
    }
}
