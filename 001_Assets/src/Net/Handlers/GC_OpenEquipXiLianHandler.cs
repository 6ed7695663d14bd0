/*
 * Only a RetType of 0 goes on. The OpenPoint value then goes to the refinement list event, and
 * nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 洗练: 打开洗练, 可用的洗练点
public class GC_OpenEquipXiLianHandler
{
	public static void Execute(object msg)
	{
		GC_OpenEquipXiLian_Ret vMsg = msg as GC_OpenEquipXiLian_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateXiLianList, vMsg.OpenPoint);
	}
}
