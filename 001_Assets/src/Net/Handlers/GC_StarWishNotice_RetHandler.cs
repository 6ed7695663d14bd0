/*
 * Passes GlobalList to the notice list event. The list is not kept here.
 */
using System.Collections.Generic;
using Shark;

// 星愿: 全服公告列表
public class GC_StarWishNotice_RetHandler
{
	public static void Execute(object msg)
	{
		GC_StarWishNotice_Ret vMsg = msg as GC_StarWishNotice_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarWishNoticeList, vMsg.GlobalList);
	}
}
