/*
 * Passes TreasureValue straight to the value update event. Unlike the handlers here that fire this
 * event with no argument, this one supplies the value.
 */
using System.Collections.Generic;
using Shark;

// 寻宝: 打开界面时的寻宝值
public class GC_OpenTreasureItemPanelHandler
{
	public static void Execute(object msg)
	{
		GC_OpenTreasureItemPanel_Ret vMsg = msg as GC_OpenTreasureItemPanel_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue, vMsg.TreasureValue);
	}
}
