/*
 * Passes a GC_GetZhongShenDianRankData_Ret message's rank list and enter count to
 * ZhongShenDianData.Init. It then fires Event_UpdateZhongShenDianPanel so listeners see the new
 * data.
 */
using Shark;

namespace Shark
{
    public class GC_GetZhongShenDianRankData_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_GetZhongShenDianRankData_Ret rankData = msg as GC_GetZhongShenDianRankData_Ret;
            if (rankData == null)
            {
                return;
            }
            GameManager.gameManager.PlayerDataPool.ZhongShenDianData.Init(rankData.RankList, rankData.EnterCount);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhongShenDianPanel);
        }
    }
}
