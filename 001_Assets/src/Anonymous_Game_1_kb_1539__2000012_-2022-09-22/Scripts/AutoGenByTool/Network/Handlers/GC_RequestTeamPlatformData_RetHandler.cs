/*
 * Passes the team list returned for a target id to listeners through Event_GetTeamInfoList;
 * nothing is kept in TeamManager.
 */
using System.Collections.Generic;
using Shark;

internal class GC_RequestTeamPlatformData_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RequestTeamPlatformData_Ret gc_RequestTeamPlatformData_Ret = msg as GC_RequestTeamPlatformData_Ret;
		if (gc_RequestTeamPlatformData_Ret == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<int, List<TeamInfo>>(EEventType.Event_GetTeamInfoList, gc_RequestTeamPlatformData_Ret.TargetId, gc_RequestTeamPlatformData_Ret.TeamData, null);
	}
}
