/*
 * Sends the LevelLimit value to the panel open event. This handler stores nothing.
 */
using System.Collections.Generic;
using Shark;

// 等级礼包: 各档的剩余数量, 打开界面
public class GC_OpenLevelGiftPanelHandler
{
	public static void Execute(object msg)
	{
		GC_OpenLevelGiftPanel_Ret vMsg = msg as GC_OpenLevelGiftPanel_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_OpenLevelGiftPanel, vMsg.LevelLimit);
	}
}
