/*
 * Applies a server notice that a member was added to the local team, then adjusts auto-match, the
 * applicant list and copy-scene entry to the new team size. OnNewMemberAdd returns the new
 * member's slot, which is sent with Event_AddNewMember at the end. The newcomer is announced by
 * tip and chat line unless the message marks a join at login. If the main player leads a now-full
 * team whose target row names a copy scene, entry is requested when the current scene class allows
 * it and that scene is not in cooldown.
 */
using Games.LogicObj;
using Shark;

internal class GC_AddTeamMemberHandler
{
	public static void Execute(object msg)
	{
		GC_AddTeamMember gc_AddTeamMember = msg as GC_AddTeamMember;
		if (gc_AddTeamMember == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		// Must run before the MemberCount checks below, which read the count with this member
		// included.
		int newMemberPos = teamManager.OnNewMemberAdd(gc_AddTeamMember.TeamMemData);
		// Three or more members turns local auto-match off. At exactly two members with target id
		// 5, the target is resent with the auto-match flag inverted, and then the flag is cleared.
		if (teamManager.MemberCount >= 3)
		{
			teamManager.AutoMatch = false;
		}
		else if (teamManager.MemberCount >= 2 && teamManager.AutoMatchTargetId == 5)
		{
			teamManager.RequestChangeTeamTarget(teamManager.AutoMatchTargetId, teamManager.MinLimit, teamManager.MaxLimit, !teamManager.AutoMatch);
			teamManager.AutoMatch = false;
		}
		if (teamManager.IsTeamFull())
		{
			teamManager.CleanUpApplicant();
			CEventManager.Instance.FireEvent(EEventType.Event_AddApplicant, null);
		}
		// LoginJoin counts only when specified, so a message without it is announced like an
		// ordinary join.
		if (!gc_AddTeamMember.LoginJoinSpecified || !gc_AddTeamMember.LoginJoin)
		{
			MessageTipManager.ShowTips(1005, new object[]
			{
				gc_AddTeamMember.TeamMemData.UserName,
				Utils.GetLvlString(gc_AddTeamMember.TeamMemData.Level, true)
			});
			ChatTool.AddTeamInfoChatContainLevel(1005, new object[]
			{
				gc_AddTeamMember.TeamMemData.UserName,
				Utils.GetLvlString(gc_AddTeamMember.TeamMemData.Level, true),
				gc_AddTeamMember.TeamMemData.UserGuid
			});
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null && mainPlayer.IsTeamLeader() && teamManager.IsTeamFull())
		{
			FB_TeamPlatform teamPlatform = FB_TeamPlatformProvider.Instance.GetDataById(teamManager.AutoMatchTargetId);
			if (teamPlatform != null && teamPlatform.CopySceneID > 0)
			{
				FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
				if (sceneClass != null && sceneClass.CanEnterCopyScene && !GameManager.gameManager.IsCopySceneCD(teamPlatform.CopySceneID, false))
				{
					teamManager.RequestEnterCopyScene(teamPlatform.CopySceneID);
				}
			}
		}
		CEventManager.Instance.FireEvent<int>(EEventType.Event_AddNewMember, newMemberPos, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
	}
}
