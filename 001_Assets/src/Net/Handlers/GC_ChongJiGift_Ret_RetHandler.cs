/*
 * Stores the message's Id as the current gift tier on the pool before firing the button refresh
 * event.
 */
using System.Collections.Generic;
using Shark;

// 冲级礼包: 当前可买的档位
public class GC_ChongJiGift_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ChongJiGift_Ret vMsg = msg as GC_ChongJiGift_Ret;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ChongJiGiftTABID = vMsg.Id;
		CEventManager.Instance.FireEvent(EEventType.Event_ChongJiGiftBtnUpdate);
	}
}
