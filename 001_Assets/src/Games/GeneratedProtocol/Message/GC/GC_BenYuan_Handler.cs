/*
 * Handle server replies for BenYuan items. Each handler casts the message and returns on a type
 * mismatch, then updates PlayerDataPool.BenYuanData, rechecks BenYuan red points and fires events
 * for listeners. The data update comes first, so anything the red-point check or listeners read
 * from BenYuanData already reflects the message. Equip, unequip, delete and level-up also close
 * UIs 368 and 369, while step-up and compound leave windows as they are.
 */
using System;
using GameData;

/// <summary>
/// Equip reply: refreshes by Guid, then fires the equip/bag refresh and the equip effect event
/// carrying the same Guid.
/// </summary>
internal class GC_EquipBenYuan_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_EquipBenYuan_Ret gC_EquipBenYuan_Ret = msg as Shark.GC_EquipBenYuan_Ret;
		if (gC_EquipBenYuan_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.EquipRefresh(gC_EquipBenYuan_Ret.Guid);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanRefreshEquipAndBag, null);
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanEquipEffect, gC_EquipBenYuan_Ret.Guid, null);
		UIManager.CloseUI(368, true, false, null, new object[0]);
		UIManager.CloseUI(369, true, false, null, new object[0]);
	}
}
/// <summary>
/// Mirrors the equip handler, calling UnEquipRefresh and firing the unequip effect event instead.
/// </summary>
internal class GC_UnEquipBenYuan_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_UnEquipBenYuan_Ret gC_UnEquipBenYuan_Ret = msg as Shark.GC_UnEquipBenYuan_Ret;
		if (gC_UnEquipBenYuan_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.UnEquipRefresh(gC_UnEquipBenYuan_Ret.Guid);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanRefreshEquipAndBag, null);
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanUnEquipEffect, gC_UnEquipBenYuan_Ret.Guid, null);
		UIManager.CloseUI(368, true, false, null, new object[0]);
		UIManager.CloseUI(369, true, false, null, new object[0]);
	}
}
/// <summary>
/// New items are stored by passing the whole message to AddBenYuanItem; unlike the other handlers,
/// no equip/bag refresh event is fired here.
/// </summary>
public class GC_AddBenYuanItem_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_AddBenYuanItem gC_AddBenYuanItem = msg as Shark.GC_AddBenYuanItem;
		if (gC_AddBenYuanItem == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.AddBenYuanItem(gC_AddBenYuanItem);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		// Each EquipList entry gets an item tip and a chat system message, both with count 1; an
		// empty list shows nothing.
		for (int i = 0; i < gC_AddBenYuanItem.EquipList.Count; i++)
		{
			int id = gC_AddBenYuanItem.EquipList[i].Id;
			MessageTipManager.ShowItemTips(id, 1);
			GameManager.gameManager.ChatManager.AddPersonMessage(Shark.ESystemMessageType.Item, id, 1, null);
		}
	}
}
/// <summary>
/// Delete reply: removes by ItemGuid, fires the equip/bag refresh and closes the two UIs, but fires
/// no effect event.
/// </summary>
internal class GC_DeleteBenYuanItem_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_DeleteBenYuanItem gC_DeleteBenYuanItem = msg as Shark.GC_DeleteBenYuanItem;
		if (gC_DeleteBenYuanItem == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.DeleteBenYuanItem(gC_DeleteBenYuanItem.ItemGuid);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanRefreshEquipAndBag, null);
		UIManager.CloseUI(368, true, false, null, new object[0]);
		UIManager.CloseUI(369, true, false, null, new object[0]);
	}
}
/// <summary>
/// Level-up reply: passes the returned Item to RefreshBenYuanItem and again to the success event.
/// </summary>
internal class GC_BenYuanItemLevelUp_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BenYuanItemLevelUp_Ret gC_BenYuanItemLevelUp_Ret = msg as Shark.GC_BenYuanItemLevelUp_Ret;
		if (gC_BenYuanItemLevelUp_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.RefreshBenYuanItem(gC_BenYuanItemLevelUp_Ret.Item);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanRefreshEquipAndBag, null);
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanItemLevelUpSuccess, gC_BenYuanItemLevelUp_Ret.Item, null);
		UIManager.CloseUI(368, true, false, null, new object[0]);
		UIManager.CloseUI(369, true, false, null, new object[0]);
	}
}
/// <summary>
/// Step-up reply: same as level-up, but fires Event_BenYuanItemStepUpSuccess and closes no UI.
/// </summary>
internal class GC_BenYuanItemStepUp_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BenYuanItemStepUp_Ret gC_BenYuanItemStepUp_Ret = msg as Shark.GC_BenYuanItemStepUp_Ret;
		if (gC_BenYuanItemStepUp_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.RefreshBenYuanItem(gC_BenYuanItemStepUp_Ret.Item);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanRefreshEquipAndBag, null);
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanItemStepUpSuccess, gC_BenYuanItemStepUp_Ret.Item, null);
	}
}
/// <summary>
/// Compound reply: fires only Event_BenYuanCompoundRefresh, not the equip/bag refresh event.
/// </summary>
public class GC_BenYuanCompound_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_BenYuanCompound_Ret gC_BenYuanCompound_Ret = msg as Shark.GC_BenYuanCompound_Ret;
		if (gC_BenYuanCompound_Ret == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.BenYuanData.RefreshBenYuanItem(gC_BenYuanCompound_Ret.Item);
		GameManager.gameManager.UpAndRedPointManager.CheckBenYuanRedPoint();
		CEventManager.Instance.FireEvent(EEventType.Event_BenYuanCompoundRefresh, null);
	}
}
