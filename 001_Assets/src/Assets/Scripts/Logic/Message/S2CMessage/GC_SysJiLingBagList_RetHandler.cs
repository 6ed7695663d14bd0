/// <summary>
/// Inserts or replaces one JiLing bag unit by Id, then refreshes the bag list and reruns the red
/// point check.
/// </summary>
public class GC_SysJiLingBagList_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_SysJiLingBagList data = msg as Shark.GC_SysJiLingBagList;
        if (data == null) return;
        bool hasMatchId = false;
        var count = GameManager.gameManager.PlayerDataPool.JiLingData.BagList.Count;
        // The loop stops at the first matching Id. For example, with stored ids 3 and 7, a unit
        // with Id 7 replaces index 1, and a unit with Id 9 is appended.
        for (var i = 0; i < count; i++)
        {
            if (GameManager.gameManager.PlayerDataPool.JiLingData.BagList[i].Id == data.JiLingBagUnit.Id)
            {
                hasMatchId = true;
                GameManager.gameManager.PlayerDataPool.JiLingData.BagList[i] = data.JiLingBagUnit;
                break;
            }
        }
        if (!hasMatchId)
            GameManager.gameManager.PlayerDataPool.JiLingData.BagList.Add(data.JiLingBagUnit);
        
        //更新列表
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingUpdataBagItems);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
