using System.Collections.Generic;
using Shark;

// 天赐洪福红包: 新红包发放 (Status 0 成功)
public class GC_AddRedPackageHandler
{
	public static void Execute(object msg)
	{
		GC_AddRedPackage vMsg = msg as GC_AddRedPackage;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Status != 0 || vMsg.TianCiHongFuData == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.AcRedBagData.SyncAddAcRedBagDataItem(vMsg.TianCiHongFuData);
		// the chat box shows the unopened packets' buttons, the activity window the next wave's time
		CEventManager.Instance.FireEvent(EEventType.Event_ShowAcRedBagBtnList, false);
		CEventManager.Instance.FireEvent(EEventType.Event_SetAcRedBagNextStartTime);
	}
}
