public class GC_JiLingDecompose_RetHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is Shark.GC_JiLingDecompose)) return;
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateTianmingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateQiLingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
