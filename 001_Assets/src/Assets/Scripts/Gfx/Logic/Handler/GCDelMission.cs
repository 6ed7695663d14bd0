/*
 * Removes the mission named by a GC_DelMission message, then raises
 * Event_UpdateCurSelectedMissionDiamondId once the deletion is done.
 */
namespace Shark
{
	public class GCDelMission
	{
		public static void Execute(object msg)
		{
			GC_DelMission vMsg = msg as GC_DelMission;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.MissionManager.DelMission(vMsg.missionId);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCurSelectedMissionDiamondId);
		}
	}
}
