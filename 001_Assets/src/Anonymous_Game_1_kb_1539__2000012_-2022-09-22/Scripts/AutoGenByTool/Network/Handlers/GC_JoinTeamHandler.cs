/*
 * Handles joining a team. A main player still in a team ship is first unbound and TeamManager is
 * cleaned up; a leader on a mount also dismounts and has the camera distance reset. The new team's
 * target, level limits, auto-match flag and ship id are then stored before OnJoinTeam loads the
 * members, and the same size rules as on member add adjust auto-match. Announcements differ for
 * leader and joiner and are skipped when MoveSpeed is present. The team root window opens if not
 * already shown, and the join is reported as an SDK event carrying the team id.
 */
using System;
using Games.LogicObj;
using Shark;

internal class GC_JoinTeamHandler
{
	public static void Execute(object msg)
	{
		GC_JoinTeam gc_JoinTeam = msg as GC_JoinTeam;
		if (gc_JoinTeam == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer != null && mainPlayer.IsInTeamShip())
		{
			if (mainPlayer.IsTeamLeader() && mainPlayer.IsOnMount())
			{
				mainPlayer.UnMount();
				CameraLogic.Instance.SetCameraDistance(-1f);
			}
			mainPlayer.ClearBind();
			// CleanUp runs before the joined team's fields are assigned below, so anything it
			// resets is then refilled from this message.
			teamManager.CleanUp();
			if (gc_JoinTeam.MoveSpeedSpecified)
			{
				mainPlayer.OnMoveSpeedChange(gc_JoinTeam.MoveSpeed);
			}
		}
		teamManager.AutoMatchTargetId = gc_JoinTeam.TargetId;
		teamManager.MinLimit = gc_JoinTeam.MinLimit;
		teamManager.MaxLimit = gc_JoinTeam.MaxLimit;
		teamManager.AutoMatch = gc_JoinTeam.AutoMatch;
		// Reset to -1 on every join, whatever the message contains.
		teamManager.UserAutoMatchTargetId = -1;
		teamManager.TeamShipId = gc_JoinTeam.TeamShipId;
		teamManager.OnJoinTeam(gc_JoinTeam.TeamId, gc_JoinTeam.LeaderGuid, gc_JoinTeam.TeamMemData);
		// Same rule as on member add: three or more members turn auto-match off, and exactly two
		// with target id 5 resend the target with the flag inverted before clearing it.
		if (teamManager.MemberCount >= 3)
		{
			teamManager.AutoMatch = false;
		}
		else if (teamManager.MemberCount >= 2 && gc_JoinTeam.TargetId == 5)
		{
			teamManager.RequestChangeTeamTarget(teamManager.AutoMatchTargetId, teamManager.MinLimit, teamManager.MaxLimit, !teamManager.AutoMatch);
			teamManager.AutoMatch = false;
		}
		// With MoveSpeed present nothing is announced. Otherwise a leader gets tip 1000 and is
		// sent to the team info view, while a joiner gets tip 1004 and a chat line with their own
		// name, level and guid.
		if (!gc_JoinTeam.MoveSpeedSpecified && mainPlayer != null)
		{
			if (gc_JoinTeam.LeaderGuid == mainPlayer.GUID)
			{
				MessageTipManager.ShowTips(1000, Array.Empty<object>());
				ChatTool.AddTeamInfoChat(1000, Array.Empty<object>());
				CEventManager.Instance.FireEvent(EEventType.Event_GotoTeamInfo, null);
			}
			else
			{
				MessageTipManager.ShowTips(1004, Array.Empty<object>());
				ChatTool.AddTeamInfoChatContainLevel(1005, new object[]
				{
					mainPlayer.BaseAttr.RoleName,
					Utils.GetLvlString(mainPlayer.BaseAttr.Level, true),
					mainPlayer.GUID
				});
			}
		}
		if (UIManager.GetUIByUIInfo(UIInfo.TeamRootUI) == null)
		{
			// With a positive target the window always opens, and it fires the shout event on open
			// if MarryCopySceneUILogic.bShoutTeam is set. With no target it opens only when
			// MoveSpeed is not positive.
			if (gc_JoinTeam.TargetId > 0)
			{
				if (MarryCopySceneUILogic.bShoutTeam)
				{
					UIManager.ShowUI(UIInfo.TeamRootUI, delegate(bool bSync, object[] vParam)
					{
						CEventManager.Instance.FireEvent(EEventType.Event_OnceShoutTeamTarget, null);
					}, new object[0]);
					// The flag is cleared as soon as ShowUI is called, so a later join does not
					// shout again.
					MarryCopySceneUILogic.bShoutTeam = false;
				}
				else
				{
					UIManager.ShowUI(UIInfo.TeamRootUI, null, new object[0]);
				}
			}
			else if (gc_JoinTeam.MoveSpeed <= 0f)
			{
				UIManager.ShowUI(UIInfo.TeamRootUI, null, new object[0]);
			}
		}
		LitJson.JsonData data = ChanConnector.GetJsonData();
		data["event_type"] = new LitJson.JsonData("EventTeamJoin");
		// string.Concat on the single value yields its text form, which is stored under TeamID.
		data["TeamID"] = new LitJson.JsonData(string.Concat(gc_JoinTeam.TeamId));
		SdkEvent.Dot(data);
	}
}
