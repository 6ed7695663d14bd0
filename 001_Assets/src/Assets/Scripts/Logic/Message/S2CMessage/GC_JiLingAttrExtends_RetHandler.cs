/// <summary>
/// Stores the attribute percent level from the message in the JiLing data, then fires the attribute
/// and red point refresh events.
/// </summary>
public class GC_JiLingAttrExtends_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_JiLingAttrExtends data = msg as Shark.GC_JiLingAttrExtends;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.JiLingData.Attrper = data.JiLingAttrPercentLevel;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJLAttrPer);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
    }
}
