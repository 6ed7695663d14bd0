/*
 * Raises Event_RefreshMissionRoundReward with the round config id and the reward from a
 * GC_GetRoundMissionReward_Ret.
 */
namespace Shark
{
	public class GC_GetRoundMissionReward_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_GetRoundMissionReward_Ret vMsg = msg as GC_GetRoundMissionReward_Ret;
			if (vMsg == null)
			{
				return;
			}
			CEventManager.Instance.FireEvent(EEventType.Event_RefreshMissionRoundReward, vMsg.RoundConfigId, vMsg.Reward);
		}
	}
}
