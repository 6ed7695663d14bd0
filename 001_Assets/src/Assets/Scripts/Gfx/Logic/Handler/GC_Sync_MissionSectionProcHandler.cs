/*
 * Passes the init flag, the mission-complete flag and the section progress from a
 * GC_Sync_MissionSectionProc to MissionSectionData.UpdateMissionProc.
 */
namespace Shark
{
	public class GC_Sync_MissionSectionProcHandler
	{
		public static void Execute(object msg)
		{
			GC_Sync_MissionSectionProc vMsg = msg as GC_Sync_MissionSectionProc;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.MissionSectionData.UpdateMissionProc(vMsg.IsInit, vMsg.IsMissionComplete, vMsg.MissionSectionProc);
		}
	}
}
