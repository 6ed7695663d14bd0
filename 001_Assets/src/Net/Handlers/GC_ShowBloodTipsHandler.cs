using System.Collections.Generic;
using Shark;

// 血脉: 有可觉醒的血脉, 显示按钮与红点
public class GC_ShowBloodTipsHandler
{
	public static void Execute(object msg)
	{
		GC_ShowBloodTips vMsg = msg as GC_ShowBloodTips;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_ShowBloodBtn);
		CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnBlood);
	}
}
