/*
 * Passes the whole GC_GetShenYuRankData message as the argument of Event_UpdateShenYuRankList, so
 * listeners read the rank data straight from it.
 */
using Games.Team;

namespace Shark
{
    public class GC_GetShenYuRankDataHandler
    {

        public static void Execute(object msg)
        {
            GC_GetShenYuRankData gcmsg = msg as GC_GetShenYuRankData;
            if (gcmsg == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRankList, gcmsg);
        }
    }
}
