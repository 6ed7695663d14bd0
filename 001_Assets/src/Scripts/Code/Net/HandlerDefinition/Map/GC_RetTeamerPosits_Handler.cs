/*
 * Passes the teammate position message object itself as the argument of
 * Event_UpdateMiniMapTeamerPosits, and stores no player data here.
 */
using UnityEngine;
using Shark;

internal class GC_RetTeamerPosits_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_RetTeamerPosits gC_RetTeamerPosits = msg as Shark.GC_RetTeamerPosits;
		if (gC_RetTeamerPosits == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<Shark.GC_RetTeamerPosits>(EEventType.Event_UpdateMiniMapTeamerPosits, gC_RetTeamerPosits, null);
	}
}
