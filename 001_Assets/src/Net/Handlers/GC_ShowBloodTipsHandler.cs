/*
 * Fires the button and red point events first, then opens the tips UI, so the button the tip
 * points at is shown before the tip.
 */
using System.Collections.Generic;
using Shark;

// 血脉: 有可觉醒的血脉, 显示按钮与红点, 并打开指向血脉按钮的提示 (BloodZYLogic, BZYTipsUI; 按下血脉按钮时 Event_CloseBloodTips 关掉它)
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
		UIManager.ShowUI(UIInfo.BZYTipsUI);
	}
}
