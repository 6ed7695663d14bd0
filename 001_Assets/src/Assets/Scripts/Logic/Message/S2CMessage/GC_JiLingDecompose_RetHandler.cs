/// <summary>
/// Signals that a decompose finished. It fires the decompose window event chosen by type, then the
/// Tianming, QiLing and overall red point events, and finally reruns the red point check.
/// </summary>
public class GC_JiLingDecompose_RetHandler
{
    public static void Execute(object msg)
    {
        if (!(msg is Shark.GC_JiLingDecompose)) return;
        // the decompose windows (QiLing type 1, TianMing type 2) refresh on their events
        CEventManager.Instance.FireEvent(((Shark.GC_JiLingDecompose)msg).type == 2 ? EEventType.Event_JLUpdateTianMingDecompose : EEventType.Event_JLUpdateQiLingDecompose);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateTianmingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JLUpdateQiLingRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_JiLingRedPoint);
        GameManager.gameManager.UpAndRedPointManager.CheckJiLingRedPoint();
    }
}
