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
		// the suit's new level replaces the one kept (the awakening window reads them)
		List<SMDWuShuangSuit> suits = GameManager.gameManager.PlayerDataPool.RongYaoAwakeData;
		suits.RemoveAll(s => s.BaseID == vMsg.Data.BaseID);
		suits.Add(vMsg.Data);
		CEventManager.Instance.FireEvent(EEventType.Event_RongYaoAwakeLevelUp, vMsg.Data.BaseID);
	}
}
