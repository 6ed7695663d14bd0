/*
 * Stores the fetter data and fires the fetter view event only for the Evolve type. For every type
 * it then reruns the hunt check and fires the tab red point event with only its last flag set.
 */
using Shark;

public class GC_DreamlandFetter_RetHandler
{

    public static void Execute(object msg)
    {
        var data = msg as GC_DreamlandFetter_Ret;
        if (data == null) return;

        GameManager.Instance.PlayerDataPool.ShenWangDianData.UpdateDreamlandFetterData(data.Data);

        var opt = (DreamLandOpt)data.Type;
        switch (opt)
        {
            case DreamLandOpt.Evolve:
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangFetterView);
                break;
        }

        GameManager.Instance.UpAndRedPointManager.CheckShenWangDianHunt();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangDetailTabRedPoint, false, false, false, true);
    }
}
