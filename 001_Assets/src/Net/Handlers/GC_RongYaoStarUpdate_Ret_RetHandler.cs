using System.Collections.Generic;
using Shark;

// 荣耀觉醒: 觉醒升星成功 (套装数据)
public class GC_RongYaoStarUpdate_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RongYaoStarUpdate_Ret vMsg = msg as GC_RongYaoStarUpdate_Ret;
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
