/*
 * Forwards the TagId of the ShenWangYouLeChang stage update to listeners without storing it
 * locally.
 */
using Shark;
using Games.GlobeDefine;

public class GC_UpdateShenWangYouLeChangStageHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateShenWangYouLeChangStage data = msg as GC_UpdateShenWangYouLeChangStage;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateShenWangYouLeChangStage, data.TagId);
    }
}
