/*
 * Fires the scene-entry event with the reply's Result, then fires the parameterless world-transfer
 * response event, without checking the Result.
 */
using Shark;

public class GC_EnterGuildScene_RetHandler
{
    /// <summary>
    ///  进入帮派场景
    /// </summary>
    /// <param name="msg"></param>
    public static void Execute(object msg)
    {
        GC_EnterGuildScene_Ret data = (msg as GC_EnterGuildScene_Ret);
        if (data == null)
            return;
        CEventManager.Instance.FireEvent(EEventType.Event_EneterScene, data.Result);
        CEventManager.Instance.FireEvent(EEventType.Event_WorldTransferRespond);
    }
}
