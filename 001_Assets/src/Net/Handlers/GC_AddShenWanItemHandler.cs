/*
 * Stores the received armour list in ZhanJiaData first, then hands each piece to AutoEquip in list
 * order, and fires the slot refresh event once after all of them are added.
 */
using System.Collections.Generic;
using Shark;

// 神王战甲: 获得新战甲
public class GC_AddShenWanItemHandler
{
	public static void Execute(object msg)
	{
		GC_AddShenWanItem vMsg = msg as GC_AddShenWanItem;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.ZhanJiaData.AddZhanJiaItem(vMsg.ShenWangEquipList);
		for (int i = 0; i < vMsg.ShenWangEquipList.Count; ++i)
		{
			GameManager.gameManager.PlayerDataPool.AutoEquip.AddZhanJia(vMsg.ShenWangEquipList[i]);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangEquipSlot);
	}
}
