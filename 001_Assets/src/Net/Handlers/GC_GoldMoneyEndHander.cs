/*
 * Shows an item tip only for a positive ItemId, but fires the wing panel refresh for every
 * message.
 */
using System.Collections.Generic;
using Shark;

// 翅膀金币: 领取得到物品
public class GC_GoldMoneyEndHander
{
	public static void Execute(object msg)
	{
		GC_GoldMoneyEnd vMsg = msg as GC_GoldMoneyEnd;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.ItemId > 0)
		{
			MessageTipManager.ShowItemTips(vMsg.ItemId, vMsg.ItemNum);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateWingPanelGoldMoney);
	}
}
