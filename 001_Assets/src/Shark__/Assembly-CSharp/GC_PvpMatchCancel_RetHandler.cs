/*
 * On Result 0, fires Event_PvpResetMatchBtn. Any failure code is ignored, with no tip.
 */
using UnityEngine;

internal class GC_PvpMatchCancel_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_PvpMatchCancel_Ret gcInfo = msg as Shark.GC_PvpMatchCancel_Ret;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.Result == 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_PvpResetMatchBtn, null);
		}
	}
}
