/*
 * Records a mission's commit and dialogue flags, then raises Event_OpenChatRobot if any
 * FB_ChatRobotBase row is limited to that mission id.
 */
using System.Collections.Generic;

namespace Shark
{
	public class GCSyncMissionCommitFlag
	{
		public static void Execute(object msg)
		{
			GC_Sync_MissionCommitFlag vMsg = msg as GC_Sync_MissionCommitFlag;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.SetMissionCommitFlag(vMsg.MissionId, vMsg.commited, vMsg.showDialogue);
            List<FB_ChatRobotBase> chatData = FB_ChatRobotBaseProvider.Instance.ListData;
            for (int i = 0; i < chatData.Count; ++i)
            {
                FB_ChatRobotBase tdata = chatData[i];
                // A LimitMissionID of zero or less never matches. The break fires the event at
                // most once, even when several rows match.
                if (tdata.LimitMissionID > 0)
                {
                    if (tdata.LimitMissionID == vMsg.MissionId)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_OpenChatRobot);
                        break;
                    }
                }
            }
		}
	}
}
