/*
 * Passes the server's auto-match counts for a target id, the leader count and the user count, to
 * listeners through Event_GetAutoMatchTeamCount without storing them.
 */
using Shark;

internal class GC_RequestTeamCountInfo_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RequestTeamCountInfo_Ret gc_RequestTeamCountInfo_Ret = msg as GC_RequestTeamCountInfo_Ret;
		if (gc_RequestTeamCountInfo_Ret == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<int, int, int>(EEventType.Event_GetAutoMatchTeamCount, gc_RequestTeamCountInfo_Ret.TargetId, gc_RequestTeamCountInfo_Ret.LeaderCount, gc_RequestTeamCountInfo_Ret.UserCount, null);
	}
}
