using System.Collections.Generic;
using Shark;

// 天道圣源: 进入副本, 打开面板
public class GC_TianDaoShengYuanInit_Handler
{
	public static void Execute(object msg)
	{
		GC_TianDaoShengYuanInit vMsg = msg as GC_TianDaoShengYuanInit;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_TianDaoShengYuanPanel);
	}
}
