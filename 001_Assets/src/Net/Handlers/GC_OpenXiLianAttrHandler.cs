/*
 * When the open succeeds, fires the effect for the opened Index first, then the list update with
 * Component, so the effect event comes before the refresh.
 */
using System.Collections.Generic;
using Shark;

// 洗练: 开启新属性条 (RetType 0 成功)
public class GC_OpenXiLianAttrHandler
{
	public static void Execute(object msg)
	{
		GC_OpenXiLianAttr_Ret vMsg = msg as GC_OpenXiLianAttr_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_PlayOpenXiLianEffect, vMsg.Index);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateXiLianList, vMsg.Component);
	}
}
