/*
 * Forwards a successful world cup bet reply to listeners as match id, type and points, in that
 * order.
 */
using System;
using Shark;
using Games.GlobeDefine;


public class GC_BetWorldCup_RetHandler
{
    public static void Execute(object msg)
    {
        GC_BetWorldCup_Ret data = msg as GC_BetWorldCup_Ret;
        if (null == data)
        {
            return;
        }
        CEventManager.Instance.FireEvent<int, int, int>(EEventType.Event_WorldCupBetSuccess, data.MatchId, data.Type,data.Point);
    }
}
