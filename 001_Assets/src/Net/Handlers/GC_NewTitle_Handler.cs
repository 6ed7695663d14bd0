/*
 * Calls RequestTitleList on the honor data instead of reading the message's fields, then fires the
 * worn-title update event.
 */
using System.Collections.Generic;
using Shark;

// 荣誉: 获得新称号, 重新请求称号列表
public class GC_NewTitle_Handler
{
	public static void Execute(object msg)
	{
		GC_NewTitle vMsg = msg as GC_NewTitle;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateWareTitleByNewList_1);
	}
}
