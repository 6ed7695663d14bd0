/*
 * Forwards the tower data message object itself to Event_UpdateTowerData listeners without storing
 * any of it locally.
 */
using UnityEngine;
using Shark;

internal class GC_RetTowerData_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_RetTowerData gC_RetTowerData = msg as Shark.GC_RetTowerData;
		if (gC_RetTowerData == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<Shark.GC_RetTowerData>(EEventType.Event_UpdateTowerData, gC_RetTowerData, null);
	}
}
