/*
 * Tells the mission manager that a mission was abandoned, unless the message's MissionId is -1.
 */
namespace Shark
{
	public class GC_AbandonMissionHandler
	{
		public static void Execute(object msg)
		{
			GC_AbandonMission vMsg = msg as GC_AbandonMission;
			if (vMsg == null)
			{
				return;
			}
			if (vMsg.MissionId != -1)
			{
				GameManager.gameManager.MissionManager.OnMissionAbandon(vMsg.MissionId);
			}
		}
	}
}
