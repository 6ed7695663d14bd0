/*
 * Forwards a non-null item-box open reply, unchanged, to the listeners of
 * Event_UpdateOpenCSBoxReward.
 */
using UnityEngine;

public class GC_OpenCSItemBox_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_OpenCSItemBox_Ret gcInfo = msg as Shark.GC_OpenCSItemBox_Ret;
		if (gcInfo == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<Shark.GC_OpenCSItemBox_Ret>(EEventType.Event_UpdateOpenCSBoxReward, gcInfo, null);
	}
}
