/*
 * Handles a member leaving the team, whether the main player or someone else. The leaver's name
 * and guid are read before OnUserLeaveTeam runs, and the refresh events fire straight after it.
 * SelfLeave, together with whether TeamId is below zero, then picks the tip and chat line.
 * Finally, a stored team platform id reopens the team root window with auto-match on that
 * platform.
 */
using System;
using Games.LogicObj;
using Shark;

internal class GC_QuitTeamHandler
{
	public static void Execuet(object msg)
	{
		GC_QuitTeam gc_QuitTeam = msg as GC_QuitTeam;
		if (gc_QuitTeam == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(gc_QuitTeam.UserGuid);
		string memberName = "";
		// If the guid is not found, messages naming the leaver use an empty name and guid -1.
		long memberGuid = -1L;
		if (memberByGuid != null)
		{
			memberName = memberByGuid.Name;
			memberGuid = memberByGuid.CharGuid;
		}
		teamManager.OnUserLeaveTeam(gc_QuitTeam.UserGuid, gc_QuitTeam.TeamMemData);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamAllMembersInfo, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamChatBtn, null);
		CEventManager.Instance.FireEvent(EEventType.Event_GoToCopySceneTeamChange, null);
		if (gc_QuitTeam.SelfLeave)
		{
			// TeamId is read after OnUserLeaveTeam, so it reflects the state after removal. Below
			// zero selects wording built from the main player's own name and, here, sends the
			// player to the team platform view.
			if (teamManager.TeamId < 0)
			{
				MessageTipManager.ShowTips(1015, Array.Empty<object>());
				ChatTool.AddTeamInfoChat(1016, new object[]
				{
					mainPlayer.BaseAttr.RoleName,
					mainPlayer.GUID
				});
				CEventManager.Instance.FireEvent(EEventType.Event_GotoTeamPlatform, null);
			}
			else
			{
				MessageTipManager.ShowTips(1016, new object[]
				{
					memberName
				});
				ChatTool.AddTeamInfoChat(1016, new object[]
				{
					memberName,
					memberGuid
				});
			}
			// Only the SelfLeave branch runs CheckTeamMessageTypeAll.
			teamManager.CheckTeamMessageTypeAll();
		}
		else if (teamManager.TeamId < 0)
		{
			MessageTipManager.ShowTips(1017, Array.Empty<object>());
			ChatTool.AddTeamInfoChat(1018, new object[]
			{
				mainPlayer.BaseAttr.RoleName,
				mainPlayer.GUID
			});
		}
		else
		{
			MessageTipManager.ShowTips(1018, new object[]
			{
				memberName
			});
			ChatTool.AddTeamInfoChat(1018, new object[]
			{
				memberName,
				memberGuid
			});
		}
		// The id is cleared before the window opens, so a stored platform id is used once. It
		// becomes the single parameter for TeamRootUILogic.AutoMatch when the window opens.
		int teamPlatformId = GameManager.gameManager.TeamManager.GetTeamPlatformId();
		if (teamPlatformId > 0)
		{
			GameManager.gameManager.TeamManager.ClearTeamPlatfromId();
			UIManager.ShowUI(UIInfo.TeamRootUI, new UILoadTask.OnOpenUIDelegate(TeamRootUILogic.AutoMatch), new object[]
			{
				teamPlatformId
			});
		}
	}
}
