/*
 * On a zero Status, updates DestinyManager's temper state for one TemperId, then fires the
 * level-up and red point events; any other Status changes nothing.
 */
using System.Collections.Generic;
using Shark;

// 天命: 淬炼结果 (Status 0 成功), 各部位新等级与随机结果
public class GC_DestinyTemper_RetHandler
{
	public static void Execute(object msg)
	{
		GC_DestinyTemper vMsg = msg as GC_DestinyTemper;
		if (vMsg == null)
		{
			return;
		}
		DestinyManager manager = GameManager.gameManager.TheDestinyManager;
		if (vMsg.Status != 0)
		{
			return;
		}
		// The current data is read before SetTemperData runs, so the previous state holds what the
		// manager had before this message.
		manager.SetPreviousTemperData(vMsg.TemperId, manager.GetTemperData(vMsg.TemperId));
		manager.SetTemperData(vMsg.TemperId, vMsg.DestinyTemperList);
		manager.SetTemperIsSuccessfulList(vMsg.TemperId, vMsg.RandomResultList);
		// Adds one to the total temper count for this id on each successful message.
		manager.AddTemperTotalCount(vMsg.TemperId);
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyTemperLevelUp, false, false);
		CEventManager.Instance.FireEvent(EEventType.Event_DestinyTemperRedPoint);
	}
}
