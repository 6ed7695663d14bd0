/*
 * Applies a team ship boarding reply in two independent parts. A specified TeamShipId updates the
 * team manager and either cleans up the ship or announces the leader's boarding in team chat. A
 * specified InTeamShip flag moves the main player into or out of the ship state, with tips, chat
 * lines, camera distance and the leader's cached auto search. Event_UpdateTeamShip fires at the
 * end whenever the message and team manager exist.
 */
using Games;
using Shark;
using UnityEngine;

internal class GC_BoardTeamShip_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BoardTeamShip_Ret gC_BoardTeamShip_Ret = msg as Shark.GC_BoardTeamShip_Ret;
		if (gC_BoardTeamShip_Ret == null)
		{
			return;
		}
		TeamManager teamManager = GameManager.gameManager.TeamManager;
		if (teamManager == null)
		{
			return;
		}
		if (gC_BoardTeamShip_Ret.TeamShipIdSpecified)
		{
			teamManager.TeamShipId = gC_BoardTeamShip_Ret.TeamShipId;
			// Negative ids such as -1 clean up the team ship, refresh the team shortcut and add
			// chat message 1081; ids of 0 and above fall through to the leader check.
			if (gC_BoardTeamShip_Ret.TeamShipId < 0)
			{
				teamManager.CleanUpTeamShip();
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut, null);
				ChatTool.AddTeamInfoChat(1081, new object[]{ });
			}
			else if (gC_BoardTeamShip_Ret.LeaderSendSpecified && gC_BoardTeamShip_Ret.LeaderSend)
			{
				// The leader is looked up by GuidTeamLeader, and no chat message is added if that
				// guid is not among the members.
				TeamMemberUnit memberByGuid = teamManager.GetMemberByGuid(teamManager.GuidTeamLeader);
				if (memberByGuid != null)
				{
					ChatTool.AddTeamInfoChat(1080, new object[]
					{
						memberByGuid.Name,
						memberByGuid.CharGuid
					});
				}
			}
		}
		if (gC_BoardTeamShip_Ret.InTeamShipSpecified)
		{
			// InTeamShip is stored even when no main player exists; only the tips, chat, camera
			// and auto search steps below need the player.
			teamManager.InTeamShip = gC_BoardTeamShip_Ret.InTeamShip;
			Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
			if (mainPlayer != null)
			{
				if (gC_BoardTeamShip_Ret.InTeamShip)
				{
					MessageTipManager.ShowTips(1043, new object[]{ });
					ChatTool.AddTeamInfoChat(1040, new object[]
					{
						mainPlayer.BaseAttr.RoleName,
						mainPlayer.GUID
					});
					if (CameraLogic.Instance != null)
					{
						// Param of config entry 13 sets the camera distance; with no camera or no
						// entry, the distance is left as it was.
						Shark.FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(13);
						if (dataById != null)
						{
							CameraLogic.Instance.SetCameraDistance(dataById.Param);
						}
					}
					mainPlayer.LeaveAutoCombat();
					// Only the leader replays a cached auto search, and only when it has an end
					// point; the cache is cleared after the replay.
					if (mainPlayer.IsTeamLeader())
					{
						AutoSearch.SceneChangeCached teamShipCached = GameManager.gameManager.AutoSearch.TeamShipCached;
						if (teamShipCached.endPoint != null)
						{
							GameManager.gameManager.AutoSearch.BoardTeamShipFinishAutpSearch(teamShipCached);
							GameManager.gameManager.AutoSearch.CleanTeamShipCache();
						}
					}
				}
				else
				{
					MessageTipManager.ShowTips(1044, new object[]{ });
					// Equivalent to TeamShipId being unspecified or at least 0. When the same
					// reply carried a negative id, chat message 1081 was already added above, so
					// 1041 is skipped.
					if (!gC_BoardTeamShip_Ret.TeamShipIdSpecified || (gC_BoardTeamShip_Ret.TeamShipIdSpecified && gC_BoardTeamShip_Ret.TeamShipId >= 0))
					{
						ChatTool.AddTeamInfoChat(1041, new object[]
						{
							mainPlayer.BaseAttr.RoleName,
							mainPlayer.GUID
						});
					}
					
					teamManager.CheckTeamMessageType(TeamManager.TeamMessageType.TeamShip);
					CameraLogic.Instance.SetCameraDistance(-1f);
					if (mainPlayer.IsTeamLeader())
					{
						// On leaving, the leader clears any cached auto search without replaying
						// it.
						GameManager.gameManager.AutoSearch.CleanTeamShipCache();
					}
				}
			}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShip, null);
	}
}
