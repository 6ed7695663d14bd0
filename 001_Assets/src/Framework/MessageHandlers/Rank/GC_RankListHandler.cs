/*
 * Forwards the Id, Group and RankList of a GC_RankListRet to RankManager.OnGetRankList. Any other
 * message type is dropped.
 */
namespace Shark
{
    public class GC_RankListHandler
    {

        public static void Execute(object msg)
        {
            GC_RankListRet gcmsg = msg as GC_RankListRet;
            if (gcmsg == null)
                return;

            GameManager.gameManager.RankManager.OnGetRankList(gcmsg.Id, gcmsg.Group, gcmsg.RankList);

        }
    }
}
