/*
 * At the end of an artifact copy scene, a win flag that is both specified and true stores the
 * artifact Id as the new destiny Id. Every valid message is then queued into CopySceneEndData, win
 * or not.
 */
namespace Shark
{
    public class GC_ArtifactCopySceneEndHandler
    {
        public static void Execute(object msg)
        {
            GC_ArtifactCopySceneEnd gcmsg = msg as GC_ArtifactCopySceneEnd;
            if (gcmsg == null)
            {
                return;
            }
            if (gcmsg.WinSpecified && gcmsg.Win)        //赢了
            {
                GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewDestinyId = gcmsg.ArtifactId;
            }

            GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(gcmsg);
        }
    }
}
