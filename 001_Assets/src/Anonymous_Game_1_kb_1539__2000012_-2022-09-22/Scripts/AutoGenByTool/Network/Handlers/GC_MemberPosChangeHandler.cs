/*
 * Applies a server change of a member's position in TeamManager, then fires events so the member
 * list and team shortcut redraw.
 */
using Shark;

internal class GC_MemberPosChangeHandler
{
	public static void Execute(object msg)
	{
		GC_MemberPosChange gc_MemberPosChange = msg as GC_MemberPosChange;
		if (gc_MemberPosChange == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		teamManager.MemberPosChange(gc_MemberPosChange.UserGuid, gc_MemberPosChange.Position);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamAllMembersInfo, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
	}
}
