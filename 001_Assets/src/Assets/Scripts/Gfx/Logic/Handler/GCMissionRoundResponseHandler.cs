/*
 * Opens the round double box for a GC_MissionRoundResponse's RoundConfigId, and does nothing when
 * that id is -1.
 */
namespace Shark
{
	public class GCMissionRoundResponseHandler
	{
		public static void Execute(object msg)
		{
			GC_MissionRoundResponse vMsg = msg as GC_MissionRoundResponse;
			if (vMsg == null)
			{
				return;
			}
			if (vMsg.RoundConfigId != -1)
			{
				MissionRoundManager.Instance.ShowRoundDoubleBox(vMsg.RoundConfigId);
			}
		}
	}
}
