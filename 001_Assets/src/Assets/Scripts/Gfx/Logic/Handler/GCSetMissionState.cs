/*
 * Applies a GC_SetMissionState to the mission manager, refreshes the minimap destination for some
 * missions, and reports states 1 and 2 to SdkEvent as "EventMission" dots. Each dot fills
 * event_type, Type, Status and MID on the JsonData from ChanConnector.GetJsonData. Status is 0 for
 * state 1 and 1 for state 2. Whether a dot is sent, and which Type it carries, depends on the
 * mission id, the FB_MissionBase MissionType and the player level.
 */
using System;
using LitJson;

namespace Shark
{
	public class GCSetMissionState
	{
		public static void Execute(object msg)
		{
			GC_SetMissionState vMsg = msg as GC_SetMissionState;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.SetMissionState(vMsg.MissionId, vMsg.State, vMsg.SelectNum);
			if (vMsg.MissionId == Mission_Main.MISSION_ID_ZHAOCAI)//招财任务隐藏，对应状态切换
            {
                CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicUpdateDestiny);
            }
            // Mission ids 1600 through 1649 also trigger the minimap destination update; 1650
            // itself is excluded.
            if (vMsg.MissionId >= 1600 && vMsg.MissionId < 1650)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicUpdateDestiny);
			}
			if (vMsg.State == 1 || vMsg.State == 2)//DataDot
			{
				FB_MissionBase missionBase;
				// A mission with no FB_MissionBase entry sends no dot at all, not even the mission
				// 176 dot.
				if (FB_MissionBaseProvider.Instance.GetData().TryGetValue(vMsg.MissionId, out missionBase))
				{
					JsonData dataArgs = ChanConnector.GetJsonData();

                    // Mission 176 can be dotted twice: first here, then again below if its
                    // MissionType matches. The later dot overwrites the same dataArgs keys.
                    if (vMsg.MissionId == 176)//引导任务是故意定制引导，需要打点。
                    {
                        dataArgs["event_type"] = "EventMission";
                        dataArgs["Type"] = "" + 0;
                        dataArgs["Status"] = "" + ((vMsg.State == 1) ? 0 : 1);
                        dataArgs["MID"] = "" + vMsg.MissionId;
                        SdkEvent.Dot(dataArgs);
                    }

					if (missionBase.MissionType == 2)//详解任务
					{
                        dataArgs["event_type"] = "EventMission";
                        dataArgs["Type"] = "" + 3;
                        dataArgs["Status"] = "" + ((vMsg.State == 1) ? 0 : 1);
                        dataArgs["MID"] = "" + vMsg.MissionId;
						SdkEvent.Dot(dataArgs);
					}
					else if (missionBase.MissionType == 0)
					{
						// Below level 10, a type-0 mission dots state 1 for every mission but dots
						// state 2 only for mission 67. At level 10 or above, both states are
						// dotted with Type 1.
						if (GameManager.gameManager.PlayerDataPool.AttrData.Level < 10)//新手任务10级以下
						{
							if (vMsg.State == 1)
							{
                                dataArgs["event_type"] = "EventMission";
                                dataArgs["Type"] = "" + 0;
                                dataArgs["Status"] = "" + 0;
                                dataArgs["MID"] = "" + vMsg.MissionId;
								SdkEvent.Dot(dataArgs);
							}
							else if (vMsg.MissionId == 67)//完成挑战操作任务
							{
                                dataArgs["event_type"] = "EventMission";
								dataArgs["Type"] = "" + 0;
								dataArgs["Status"] = "" + 1;
								dataArgs["MID"] = "" + vMsg.MissionId;
                                SdkEvent.Dot(dataArgs);
							}
						}
						else
						{
                            dataArgs["event_type"] = "EventMission";
                            dataArgs["Type"] = "" + 1;
                            dataArgs["Status"] = "" + ((vMsg.State == 1) ? 0 : 1);
                            dataArgs["MID"] = "" + vMsg.MissionId;
							SdkEvent.Dot(dataArgs);
						}
					}
				}
			}
		}
	}
}
