/*
 * Marks the artifact data as a first entry and makes CopySceneUserParam hold only the artifact Id.
 * It then fires Event_UpdateCopySceneStage, so listeners read the new Id at index 0.
 */
namespace Shark
{
    public class GC_StartArtifactCopySceneHandler
    {
        public static void Execute(object msg)
        {
            // 神器副本开始：左侧副本面板（ArtifactCopySceneStateUILogic）按 CopySceneUserParam[0] 显示这件神器
            GC_StartArtifactCopyScene gcmsg = msg as GC_StartArtifactCopyScene;
            if (gcmsg == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ArtifactData.IsFirstEnter = true;
            GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Clear();
            GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Add(gcmsg.ArtifactId);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCopySceneStage);
        }
    }
}
