/// <summary>
/// Appends every TabId in the message to the JiLing play list without removing duplicates, then
/// fires the tree icon state event.
/// </summary>
public class GC_PlayEffect_RetHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_PlayEffect data = msg as Shark.GC_PlayEffect;
        if (data == null) return;
        int count = data.TabId.Count;
        for (int i = 0; i < count; i++)
        {
            GameManager.gameManager.PlayerDataPool.JiLingData.PlayList.Add(data.TabId[i]);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_JLTreeIconState);
    }
}
