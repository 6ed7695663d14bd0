/*
 * Forwards a GC_RetXinRuiRankData message as two events: first the season id to set up the panel,
 * then the XinRuiData rank list, so the season is set before the rows arrive.
 */
using System.Collections.Generic;
using Shark;

namespace Shark
{
    public class GC_RetXinRuiRankData_RetHandler
    {
        public static void Execute(object msg)
        {
            GC_RetXinRuiRankData rankData = msg as GC_RetXinRuiRankData;
            if(rankData == null)
            {
                return;
            }
            // 初始化赛季
            CEventManager.Instance.FireEvent<int>(EEventType.Event_InitXinRuiSeasonPanel, rankData.SeasonId);

            // 更新排行榜信息
            CEventManager.Instance.FireEvent<List<LadderPlayerUnit>>(EEventType.Event_UpdateXinRuiRank, rankData.XinRuiData);
        }
    }
}
