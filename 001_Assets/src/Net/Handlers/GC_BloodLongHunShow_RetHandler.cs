/*
 * Reads no message field; any non-null message only fires the red point event for the blood panel.
 */
using System.Collections.Generic;
using Shark;

// 血脉龙魂: 展示的龙魂变化
public class GC_BloodLongHunShow_RetHandler
{
	public static void Execute(object msg)
	{
		GC_BloodLongHunShow_Ret vMsg = msg as GC_BloodLongHunShow_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnBlood);
	}
}
