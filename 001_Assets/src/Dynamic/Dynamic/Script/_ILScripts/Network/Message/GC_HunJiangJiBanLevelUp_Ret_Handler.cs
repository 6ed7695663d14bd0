/*
 * Records the new level of one yoke Id in StarSoulData, then refreshes the star soul tab red point
 * and fires the star soul and yoke info events with that Id.
 */
using Games.GlobeDefine;
using Shark;

public class GC_HunJiangJiBanLevelUp_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_HunJiangJiBanLevelUp_Ret vMsg = msg as GC_HunJiangJiBanLevelUp_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.StarSoulData.AddYokeData(vMsg.Id, vMsg.Level);

		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulInfo, vMsg.Id);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateHunJiangYokeInfo, vMsg.Id);
    }
}
