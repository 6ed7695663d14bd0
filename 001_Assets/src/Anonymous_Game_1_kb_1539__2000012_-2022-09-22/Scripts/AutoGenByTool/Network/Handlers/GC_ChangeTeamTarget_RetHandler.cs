/*
 * Applies the server's answer to a team target change. Each field is copied into TeamManager only
 * when the message marks it as specified, so absent fields keep their old values. A tip appears
 * only when the auto-match flag actually flips. Applicants listed in ClearApplicent are dropped
 * before the team info and shortcut views are told to refresh.
 */
using System;
using Shark;

internal class GC_ChangeTeamTarget_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ChangeTeamTarget_Ret gc_ChangeTeamTarget_Ret = msg as GC_ChangeTeamTarget_Ret;
		if (gc_ChangeTeamTarget_Ret == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		if (gc_ChangeTeamTarget_Ret.TargetIdSpecified)
		{
			teamManager.AutoMatchTargetId = gc_ChangeTeamTarget_Ret.TargetId;
		}
		if (gc_ChangeTeamTarget_Ret.MinLimitSpecified)
		{
			teamManager.MinLimit = gc_ChangeTeamTarget_Ret.MinLimit;
		}
		if (gc_ChangeTeamTarget_Ret.MaxLimitSpecified)
		{
			teamManager.MaxLimit = gc_ChangeTeamTarget_Ret.MaxLimit;
		}
		if (gc_ChangeTeamTarget_Ret.AutoMatchSpecified)
		{
			// The comparison must come before the assignment below, because once AutoMatch is
			// overwritten the flip can no longer be detected.
			if (teamManager.AutoMatch != gc_ChangeTeamTarget_Ret.AutoMatch)
			{
				if (gc_ChangeTeamTarget_Ret.AutoMatch)
				{
					MessageTipManager.ShowTips(1049, Array.Empty<object>());
				}
				else
				{
					MessageTipManager.ShowTips(1050, Array.Empty<object>());
				}
			}
			teamManager.AutoMatch = gc_ChangeTeamTarget_Ret.AutoMatch;
		}
		if (gc_ChangeTeamTarget_Ret.ClearApplicent.Count > 0)
		{
			teamManager.CleanUpNotMatchApplicant(gc_ChangeTeamTarget_Ret.ClearApplicent);
			CEventManager.Instance.FireEvent(EEventType.Event_AddApplicant, null);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
	}
}
