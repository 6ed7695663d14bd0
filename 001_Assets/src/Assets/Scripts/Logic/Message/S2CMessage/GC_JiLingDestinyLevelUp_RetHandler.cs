/// <summary>
/// Raises the destiny level by exactly one for each such message and never reads its contents; for
/// example, 5 becomes 6. It then refreshes the Tianming view and the red points.
/// </summary>
public class GC_JiLingDestinyLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is Shark.GC_JiLingDestinyLevelUp)) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.SetDestinyLevel(GameManager.gameManager.PlayerDataPool.JiLingData.DestinyLevel + 1);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateTianming);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateTianmingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
