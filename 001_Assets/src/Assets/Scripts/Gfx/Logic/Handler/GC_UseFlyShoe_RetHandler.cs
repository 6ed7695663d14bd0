/*
 * On a GC_UseFlyShoe_Ret, stops the main player's movement and auto combat when a main player
 * exists, then resumes travel. Type 0 path-searches to the mission BindId, and any other type
 * flies through the minimap target.
 */
using System;
using Games.LogicObj;

namespace Shark
{
	public class GC_UseFlyShoe_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_UseFlyShoe_Ret vMsg = msg as GC_UseFlyShoe_Ret;
			if (vMsg == null)
			{
				return;
			}
			Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
			if (player != null)
			{
				player.RequestStopMove(true);
				player.LeaveAutoCombat();
			}
			if (vMsg.Type == 0)
			{
				MissionUnit missionUnit;
				// A mission id that is not in MissionDict is wrapped in a new MissionUnit, so path
				// search still receives a unit.
				if (!GameManager.gameManager.MissionManager.Missions.MissionDict.TryGetValue(vMsg.BindId, out missionUnit))
				{
					missionUnit = new MissionUnit(vMsg.BindId);
				}
				GameManager.gameManager.MissionManager.OnMissionPathSearch(missionUnit, false);
			}
			else
			{
				TargetItemData.MiniMapFlyShoe(vMsg.BindId, false);
			}
		}
	}
}
