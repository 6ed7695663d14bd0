/*
 * On success, marks the packet at RedPackageIndex in AcRedBagData, records the won item id and
 * count, then fires the tip event with false.
 */
using System.Collections.Generic;
using Shark;

// 天赐洪福红包: 抢红包结果 (Status 0 成功, 得到 ItemId x ItemNum)
public class GC_GetRedPackageHandler
{
	public static void Execute(object msg)
	{
		GC_GetRedPackage vMsg = msg as GC_GetRedPackage;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.Status != 0)
		{
			return;
		}
		AcRedBagData data = GameManager.gameManager.PlayerDataPool.AcRedBagData;
		data.SyncAcRedBagDataState(vMsg.RedPackageIndex);
		data.SyncAcRedBagItemIdAndNum(vMsg.ItemId, vMsg.ItemNum);
		CEventManager.Instance.FireEvent(EEventType.Event_ShowTipAcRedBag, false);
	}
}
