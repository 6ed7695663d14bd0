/*
 * Fires the free count and treasure value events without reading the reply, so those displays
 * redraw from data that other handlers stored.
 */
using System.Collections.Generic;
using Shark;

// 魂将寻宝: 打开界面的回复 (奖池由表 FB_HunJiangXunBao 给出), 刷新免费次数与寻宝值
public class GC_OpenHunJiangXunBao_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_OpenHunJiangXunBao_Ret vMsg = msg as GC_OpenHunJiangXunBao_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowHunJiangXunBaoFreeCount);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue);
	}
}
