/*
 * Passes the whole box message to the box info event for the panel to read.
 */
using System.Collections.Generic;
using Shark;

// 宝箱: 开箱所得 (Baoxiang 界面展示)
public class GC_OpenBoxInfoHandler
{
	public static void Execute(object msg)
	{
		GC_OpenBoxInfo vMsg = msg as GC_OpenBoxInfo;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateBoxInfo, vMsg);
	}
}
