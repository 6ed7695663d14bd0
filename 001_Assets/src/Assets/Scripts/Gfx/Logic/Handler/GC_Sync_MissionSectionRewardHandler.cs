/*
 * Overwrites the stored MissionSectionReward with the message's value, then raises
 * Event_UpdateMissionList. The store comes first, so listeners already see the new reward.
 */
namespace Shark
{
	public class GC_Sync_MissionSectionRewardHandler
	{
		public static void Execute(object msg)
		{
			GC_Sync_MissionSectionReward vMsg = msg as GC_Sync_MissionSectionReward;
			if (vMsg == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionReward = vMsg.MissionSectionReward;
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList);
		}
	}
}
