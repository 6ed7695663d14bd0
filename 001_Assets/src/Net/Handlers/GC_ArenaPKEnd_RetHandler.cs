/*
 * On an arena fight's end message, fires the event that resets the PvP match button.
 */
using System.Collections.Generic;
using Shark;

// 竞技场: 对战结束, 恢复匹配按钮
public class GC_ArenaPKEnd_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ArenaPKEnd_Ret vMsg = msg as GC_ArenaPKEnd_Ret;
		// Any other message type casts to null and is dropped.
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_PvpResetMatchBtn);
	}
}
