/// <summary>
/// Raises the JingJie level by exactly one per message without reading its contents; for example, 3
/// becomes 4. It then fires the success and red point events.
/// </summary>
public class GC_JiLingJingJieLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is Shark.GC_JiLingJingJieLevelUp)) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.SetJingJieLevel(GameManager.gameManager.PlayerDataPool.JiLingData.JingJieLevel + 1);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingJingJieLevelUpSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
