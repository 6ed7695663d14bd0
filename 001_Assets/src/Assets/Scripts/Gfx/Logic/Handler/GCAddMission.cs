/*
 * Passes the missionUnit of a GC_AddMission message to the mission manager's AddMission, and
 * ignores any other message type.
 */
namespace Shark
{
	public class GCAddMission
	{
		public static void Execute(object msg)
		{
			GC_AddMission vMsg = msg as GC_AddMission;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.AddMission(vMsg.missionUnit);
		}
	}
}
