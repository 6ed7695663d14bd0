/*
 * Stores the copy scene stage and a two-entry parameter list [CurNum, TotalNum] in the player data
 * pool, then fires the stage update event.
 */
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using AssetPipeline;
using Google.ProtocolBuffers;

public class GC_CSprocess_Handler
{
    public static void Execute(object msg)
    {
        // 副本进度：阶段与 当前/总数，左侧副本面板（CopySceneStage）按 副本号*100+阶段 读 FB_CopySceneStageDic 显示
        GC_CSprocess vMsg = msg as GC_CSprocess;
        if (vMsg == null)
        {
            return;
        }
        PlayerData pool = GameManager.gameManager.PlayerDataPool;
        pool.CopySceneStage = vMsg.ProcessId;
        // The list is cleared first so that it always holds exactly these two values; for example
        // 3 of 10 gives [3, 10].
        pool.CopySceneParam.Clear();
        pool.CopySceneParam.Add(vMsg.CurNum);
        pool.CopySceneParam.Add(vMsg.TotalNum);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCopySceneStage);
    }
}
