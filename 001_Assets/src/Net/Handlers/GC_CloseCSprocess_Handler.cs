/*
 * Fires the progress bar event with false to hide it; no message field is read.
 */
using System.Collections.Generic;
using Shark;

// 副本: 关闭进度条
public class GC_CloseCSprocess_Handler
{
	public static void Execute(object msg)
	{
		GC_CloseCSprocess vMsg = msg as GC_CloseCSprocess;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_SetProgressBarShowByDestinyCopyScene, false);
	}
}
