/*
 * Passes TreasureMoney straight to the money update event. Nothing is kept in the player data.
 */
using System.Collections.Generic;
using Shark;

// 寻宝商店: 打开界面时的寻宝币
public class GC_OpenTreasureShopPanelHandler
{
	public static void Execute(object msg)
	{
		GC_OpenTreasureShopPanel_Ret vMsg = msg as GC_OpenTreasureShopPanel_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureMoney, vMsg.TreasureMoney);
	}
}
