/*
 * Hands a whole GC_RankViewPlayerInfo message to RankManager.OnUpdatePlayerRankInfo. Nothing is
 * stored here, and other message types are ignored.
 */
namespace Shark
{
    public class GC_RankViewPlayerInfoHandler
    {

        public static void Execute(object msg)
        {
            GC_RankViewPlayerInfo gcmsg = msg as GC_RankViewPlayerInfo;
            if (gcmsg == null)
            {
                return;
            }
            GameManager.gameManager.RankManager.OnUpdatePlayerRankInfo(gcmsg);
        }
    }
}
