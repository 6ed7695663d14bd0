using System.Collections.Generic;
using Shark;

// 荣耀觉醒: 激活套装
public class GC_ActiveSuit_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ActiveSuit_Ret vMsg = msg as GC_ActiveSuit_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Data == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_RongYaoAwakeLevelUp, vMsg.Data.BaseID);
	}
}
