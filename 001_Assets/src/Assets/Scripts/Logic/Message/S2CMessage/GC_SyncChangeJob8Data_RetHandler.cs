/// <summary>
/// Forwards the sync message itself as the argument of the stage panel update event and stores
/// nothing.
/// </summary>
public class GC_SyncChangeJob8Data_RetHandler
{
    public static void Excute(object msg)
    {
        Shark.GC_SyncChangeJob8Data_Ret data = msg as Shark.GC_SyncChangeJob8Data_Ret;
        if (data == null) return;

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChangeJob8StagePanel, data);
    }
}
