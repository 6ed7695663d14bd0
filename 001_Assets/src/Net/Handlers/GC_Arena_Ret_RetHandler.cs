using System.Collections.Generic;
using Shark;

// 竞技场: 面板数据 (排名, 记录); 竞技场面板不在客户端中, 这里只让匹配按钮回到可点状态
public class GC_Arena_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Arena_Ret vMsg = msg as GC_Arena_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_PvpResetMatchBtn);
	}
}
