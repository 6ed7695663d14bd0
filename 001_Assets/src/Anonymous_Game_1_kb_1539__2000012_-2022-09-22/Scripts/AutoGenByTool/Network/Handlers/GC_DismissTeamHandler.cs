/*
 * Handles the team being dismissed by resetting TeamManager and firing refresh events for the
 * member list, shortcut, chat button and copy-scene views. When MoveSpeed is present, a main
 * player still in the team ship is unbound and given that speed, and a leader on a mount also
 * dismounts. In that case no tip is shown; without MoveSpeed the dismissal is announced by tip and
 * chat line.
 */
using System;
using Games.LogicObj;
using Shark;

internal class GC_DismissTeamHandler
{
	public static void Execute(object msg)
	{
		GC_DismissTeam gc_DismissTeam = msg as GC_DismissTeam;
		if (gc_DismissTeam == null)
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
		if (gc_DismissTeam.MoveSpeedSpecified)
		{
			if (mainPlayer.IsInTeamShip())
			{
				if (mainPlayer.IsTeamLeader() && mainPlayer.IsOnMount())
				{
					mainPlayer.UnMount();
					CameraLogic.Instance.SetCameraDistance(-1f);
				}
				mainPlayer.ClearBind();
				mainPlayer.OnMoveSpeedChange(gc_DismissTeam.MoveSpeed);
			}
		}
		else
		{
			MessageTipManager.ShowTips(1006, Array.Empty<object>());
			ChatTool.AddTeamInfoChat(1006, Array.Empty<object>());
		}
		teamManager.OnTeamDismiss();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamAllMembersInfo, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamChatBtn, null);
		CEventManager.Instance.FireEvent(EEventType.Event_GoToCopySceneTeamChange, null);
		// Runs last, after the team has been reset and every refresh event has fired.
		teamManager.CheckTeamMessageTypeAll();
	}
}
