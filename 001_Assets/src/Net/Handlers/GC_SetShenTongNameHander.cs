/*
 * Forwards the new name to the rename event. A null or empty name fires nothing.
 */
using System.Collections.Generic;
using Shark;

// 神通: 方案改名成功
public class GC_SetShenTongNameHander
{
	public static void Execute(object msg)
	{
		GC_SetShenTongName vMsg = msg as GC_SetShenTongName;
		if (vMsg == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(vMsg.name))
		{
			return;
		}
		CEventManager.Instance.FireEvent<string>(EEventType.Event_ChangeShenTongName, vMsg.name);
	}
}
