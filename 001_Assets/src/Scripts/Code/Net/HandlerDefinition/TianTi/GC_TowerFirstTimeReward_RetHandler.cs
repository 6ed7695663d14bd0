/*
 * Passes the tower first-time reward reply unchanged as the argument of
 * Event_UpdateTowerPanelFirstTimeReward, and drops messages of any other type.
 */
using Shark;
using Games;

internal class GC_TowerFirstTimeReward_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_TowerFirstTimeReward_Ret gC_TowerFirstTimeReward_Ret = msg as Shark.GC_TowerFirstTimeReward_Ret;
		if (gC_TowerFirstTimeReward_Ret == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<Shark.GC_TowerFirstTimeReward_Ret>(EEventType.Event_UpdateTowerPanelFirstTimeReward, gC_TowerFirstTimeReward_Ret, null);
	}
}
