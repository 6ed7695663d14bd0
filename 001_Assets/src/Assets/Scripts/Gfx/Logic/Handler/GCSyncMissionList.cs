/*
 * Hands the missionData of a GC_Sync_MissionList to the mission manager's SyncMissionDict.
 */
namespace Shark
{
	public class GCSyncMissionList
	{
		public static void Execute(object msg)
		{
			GC_Sync_MissionList vMsg = msg as GC_Sync_MissionList;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.SyncMissionDict(vMsg.missionData);
		}
	}
}
