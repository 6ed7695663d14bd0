/// <summary>
/// Stores the WuHun data from a level up and copies its level and attribute rates into separate
/// fields. It then fires the success and red point events and reruns the check.
/// </summary>
public class GC_JiLingWuHunLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_JiLingWuHunLevelUp data = msg as Shark.GC_JiLingWuHunLevelUp;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.WuHunData = data.WuHunJiLingData;
        GameManager.gameManager.PlayerDataPool.JiLingData.WuHunLevel = data.WuHunJiLingData.WuHunLevel;
        // Clearing first makes the attribute list match the message instead of growing with each
        // level up.
        GameManager.gameManager.PlayerDataPool.JiLingData.WuHunAttrList.Clear();
        GameManager.gameManager.PlayerDataPool.JiLingData.WuHunAttrList.AddRange(data.WuHunJiLingData.AttrRateList);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingWuHunLevelUpSuccess);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
