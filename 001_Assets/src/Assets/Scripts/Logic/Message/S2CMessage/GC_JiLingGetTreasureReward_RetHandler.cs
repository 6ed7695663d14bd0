/// <summary>
/// Stores the reward time sent by the server, then fires the reward event and reruns the JiLing red
/// point check.
/// </summary>
public class GC_JiLingGetTreasureReward_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_JiLingGetTreasureReward data = msg as Shark.GC_JiLingGetTreasureReward;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.GetRewardTime = data.GetRewardTime;
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingGetReward);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
