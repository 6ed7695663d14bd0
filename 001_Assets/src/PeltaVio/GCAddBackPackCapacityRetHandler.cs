/*
 * Applies a server reply that unlocks extra storage. Each unlock count the message marks as
 * present is copied into the player data pool. The warehouse or backpack container is then resized
 * to its new total, and the matching refresh event fires. Nothing happens unless the message casts
 * and a main player exists.
 */
using System;
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GCAddBackPackCapacityRetHandler
{
	public static void Execute(object msg)
	{
		GC_Add_BackPack_Capacity_Ret gc_Add_BackPack_Capacity_Ret = msg as GC_Add_BackPack_Capacity_Ret;
		if (gc_Add_BackPack_Capacity_Ret == null)
		{
			return;
		}
		if (Singleton<ObjManager>.Instance.MainPlayer == null)
		{
			return;
		}
		PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
		if (gc_Add_BackPack_Capacity_Ret.WarehouseSizeUnlockedSpecified)
		{
			playerDataPool.WarehouseSizeUnLocked = gc_Add_BackPack_Capacity_Ret.WarehouseSizeUnlocked;
			playerDataPool.WarehouseData.ChangeSize(playerDataPool.TotalWarehouseSize);
			CEventManager.Instance.FireEvent(EEventType.Event_WarehouseSizeChange, null);
		}
		if (gc_Add_BackPack_Capacity_Ret.YBUnlockedSpecified)
		{
			playerDataPool.BagSizeYBUnlock = gc_Add_BackPack_Capacity_Ret.YBUnlocked;
			playerDataPool.BackPack.SetContainerSize(playerDataPool.TotalBagSize);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateToAddBackPackCapacity, null);
		}
		// This tip shows even when neither field is marked present.
		MessageTipManager.ShowTips(11615, Array.Empty<object>());
	}
}
