//齐灵升级
public class GC_JiLingQiLingLevelUp_RetHandler
{
    /// <summary>
    /// Applies a QiLing level change for one TabId: type 1 sets StrengthenLevel, and any other type
    /// sets ResonanceLevel.
    /// </summary>
    public static void Execute(object msg)
    {
        Shark.GC_JiLingQiLingLevelUp data = msg as Shark.GC_JiLingQiLingLevelUp;
        if (data == null) return;

        bool isExist = false;        
        // The loop does not break, so every entry with a matching TabId is updated.
        for (int i = 0; i < GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDataList.Count; i++)
        {
            if(GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDataList[i].TabId == data.TabId)
            {
                isExist = true;
                if (data.type == 1)
                {
                    GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDataList[i].StrengthenLevel= data.Level;
                }
                else
                {
                    GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDataList[i].ResonanceLevel = data.Level;
                }
            }
        }
        //没有该标签的数据，主要是新增的情况
        if (!isExist)
        {
            // A new entry gets only the one level this message carries, and the other keeps its
            // default. For example, TabId 4 with type 1 and Level 3 adds an entry whose
            // StrengthenLevel is 3.
            Shark.SMDQiLingLevelData smdQiLingLevelData = new Shark.SMDQiLingLevelData();
            smdQiLingLevelData.TabId = data.TabId;
            if (data.type == 1) {
                smdQiLingLevelData.StrengthenLevel = data.Level;
            } else{
                smdQiLingLevelData.ResonanceLevel = data.Level;
            }
            GameManager.gameManager.PlayerDataPool.JiLingData.QiLingDataList.Add(smdQiLingLevelData);
        }

        // The event passes the TabId as its argument.
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateQiLing, data.TabId);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateQiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
