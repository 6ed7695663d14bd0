/*
 * On success, fires the panel event with Index, then the tag event and the tag red point event.
 * Type is not checked, so every success takes this path.
 */
using System.Collections.Generic;
using Shark;

// 神器认主: 结果 (RetType 0 成功); Type 1 激活第 Index 阶
public class GC_ShenQiRenZhu_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ShenQiRenZhu_Ret vMsg = msg as GC_ShenQiRenZhu_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShenQiRenZhuPanel, vMsg.Index);
		CEventManager.Instance.FireEvent(EEventType.Event_ShenQiRenZhuTag);
		CEventManager.Instance.FireEvent(EEventType.Event_ShenQiRenZhuTagRedPoint);
	}
}
