/// <summary>
/// Replaces the treasure reward list with TreasureRewardList1 from the message, then fires the list
/// update event and reruns the red point check.
/// </summary>
public class GC_JiLingSendTreasureRewardList_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_JiLingSendTreasureRewardList data = msg as Shark.GC_JiLingSendTreasureRewardList;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.TreasureRewardList = data.TreasureRewardList1;
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingUpdateRewardList);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
