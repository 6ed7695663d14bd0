/*
 * Replaces the world cup rank list, reward list, rank and points with the server's values, then
 * fires the rank refresh.
 */
using Shark;
using Games.GlobeDefine;


public class GC_WorldCupRank_RetHandler
{
    public static void Execute(object msg)
    {
        GC_WorldCupRank_Ret data = msg as GC_WorldCupRank_Ret;
        if (null == data)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.WorldCupRankList = data.RankList;
        GameManager.gameManager.PlayerDataPool.WorldCupRankRewardList = data.RankRewardList;
        // When the reply leaves Rank unset, -1 is stored, so a rank of -1 means the reply carried
        // none.
        GameManager.gameManager.PlayerDataPool.WorldCupRank = data.RankSpecified ? data.Rank : -1;
        GameManager.gameManager.PlayerDataPool.WorldCupRankPoint = data.WorldCupPoint;
        CEventManager.Instance.FireEvent(EEventType.Event_WorldCupRankRefresh);
    }
}
