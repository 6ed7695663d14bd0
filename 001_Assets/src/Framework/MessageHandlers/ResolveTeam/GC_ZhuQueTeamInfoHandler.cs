/*
 * Relays the leader guid and team member list of a GC_ZhuQueTeamInfo as the arguments of
 * Event_UpdateZhuQueTeamInfo. Storage is left to the event's listeners, and no client state
 * changes here.
 */
using Games.Team;

namespace Shark
{
    public class GC_ZhuQueTeamInfoHandler
    {
        public static void Execute(object msg)
        {
            GC_ZhuQueTeamInfo gcmsg = msg as GC_ZhuQueTeamInfo;
            if (gcmsg == null)
            {
                return;
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhuQueTeamInfo, gcmsg.LeaderGuid, gcmsg.TeamMemDataList);
        }
    }
}
