/*
 * Updates the user's auto-match target from the reply and shows tip 1051 or 1050 only when the
 * target changed. Both the auto-match and team shortcut events always fire afterward.
 */
using Games;
using UnityEngine;
using Shark;

public class GC_UserAutoMatch_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_UserAutoMatch_Ret gC_UserAutoMatch_Ret = msg as Shark.GC_UserAutoMatch_Ret;
		if (gC_UserAutoMatch_Ret == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		int userAutoMatchTargetId = teamManager.UserAutoMatchTargetId;
		// A reply without TargetId stores -1.
		teamManager.UserAutoMatchTargetId = (gC_UserAutoMatch_Ret.TargetIdSpecified ? gC_UserAutoMatch_Ret.TargetId : -1);
		if (userAutoMatchTargetId != teamManager.UserAutoMatchTargetId)
		{
			// Example: a previous target of 5 and a reply without TargetId gives -1, a change, so
			// tip 1050 shows. A specified 0 also shows 1050, since only ids above 0 show 1051.
			if (teamManager.UserAutoMatchTargetId > 0)
			{
				MessageTipManager.ShowTips(1051, new object[]{ });
			}
			else
			{
				MessageTipManager.ShowTips(1050, new object[]{ });
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateUserAutoMatch, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
	}
}
