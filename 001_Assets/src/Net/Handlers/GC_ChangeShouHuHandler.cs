/*
 * Reads no message field; it fires the change panel init event with true, then the guardian info
 * refresh event.
 */
using System.Collections.Generic;
using Shark;

// 守护: 更换守护成功
public class GC_ChangeShouHuHandler
{
	public static void Execute(object msg)
	{
		GC_ChangeShouHu vMsg = msg as GC_ChangeShouHu;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShouHuChangePanleInit, true);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
	}
}
