/*
 * Applies an equip reply from the server to the client's equipment and backpack containers. The
 * result code picks one of three paths: a plain equip, an equip that may swap out an old piece, or
 * removing an old piece of a replaced type. Each path records the star count before the change,
 * moves items between EquipPack and BackPack, and passes the old and new star totals to
 * Utils.OnEquipStarCountChange. Every reply that reaches the switch, including unmatched codes,
 * ends by firing Event_DiamondCuiLianMain.
 */
using System.Collections.Generic;
using Games.AI_NPC;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GC_EQUIP_ITEM_RETHandler
{
	public static void Execute(object msg)
	{
		GC_EQUIP_ITEM_RET gc_EQUIP_ITEM_RET = msg as GC_EQUIP_ITEM_RET;
		if (gc_EQUIP_ITEM_RET == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
		CItem itemByGuid = playerDataPool.BackPack.GetItemByGuid(gc_EQUIP_ITEM_RET.EquipGuid);
		playerDataPool.SetTipItemNoPop(itemByGuid);
		OperateResult optResult = (OperateResult)gc_EQUIP_ITEM_RET.OptResult;
		switch (optResult)
		{
		case OperateResult.OR_SUCC_SINGLE_ADD:
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(23007);
			// The star count is captured before AddItem so OnEquipStarCountChange gets before and
			// after values. For example, 12 before and 15 after for a piece worth three stars.
			playerDataPool.OldStarCount = playerDataPool.EquipPack.GetEquipStarCount();
			playerDataPool.EquipPack.AddItem(itemByGuid, 1);
			int equipStarCount2 = playerDataPool.EquipPack.GetEquipStarCount();
			// The piece is removed from the backpack only after it has joined EquipPack.
			playerDataPool.BackPack.DeleteItem(itemByGuid.ItemGuid, 1);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipedEquip, itemByGuid.ItemGuid);
			if (GameManager.gameManager.UpAndRedPointManager != null)
			{
				GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();
			}
			CEventManager.Instance.FireEvent(EEventType.Event_PlayStarEffect);
			Utils.OnEquipStarCountChange(mainPlayer, playerDataPool.OldStarCount, equipStarCount2, mainPlayer.MenPai);
			CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
			// Component 10 pieces also refresh the ShouHu info view.
			if (itemByGuid.GetEquipAttrTab.Component == 10)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
			}
			break;
		}
		case OperateResult.OR_SUCC_ADD:
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(23007);
			playerDataPool.OldStarCount = playerDataPool.EquipPack.GetEquipStarCount();
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(itemByGuid.ItemId);
			int equipStarCount;
			// Component 8 items skip AddItem. They are placed straight into the list returned by
			// GetList so that their position can be chosen.
			if (dataById != null && dataById.Component == 8)
			{
				List<CItem> equipList = playerDataPool.EquipPack.GetList();
				CItem cItem = null;
				int insertIndex = -1;
				if (gc_EQUIP_ITEM_RET.UnEquipGuid > 0)
				{
					cItem = playerDataPool.EquipPack.GetItemByGuid(gc_EQUIP_ITEM_RET.UnEquipGuid);
				}
				// The new piece takes the outgoing piece's place only when that piece sits at ring
				// index 0. The loop keeps the last matching index. For example, if the old piece
				// is at index 4, the new one is inserted at 4 and the old one shifts to 5 before
				// it is deleted below. Otherwise the new piece is appended.
				if (cItem != null && playerDataPool.EquipPack.GetEquipRingIdx(cItem) == 0)
				{
					for (int i = 0; i < equipList.Count; i++)
					{
						if (equipList[i] == cItem)
						{
							insertIndex = i;
						}
					}
				}
				if (insertIndex >= 0)
				{
					equipList.Insert(insertIndex, itemByGuid);
				}
				else
				{
					equipList.Add(itemByGuid);
				}
			}
			else
			{
				playerDataPool.EquipPack.AddItem(itemByGuid, 1);
			}
			playerDataPool.BackPack.DeleteItem(itemByGuid.ItemGuid, 1);
			// The outgoing piece is removed only after the new one is placed, and is then added to
			// the backpack.
			if (gc_EQUIP_ITEM_RET.UnEquipGuid > 0)
			{
				CItem cItem2 = playerDataPool.EquipPack.DeleteItem(gc_EQUIP_ITEM_RET.UnEquipGuid, 1);
				playerDataPool.BackPack.AddItem(cItem2, 1);
			}
			// The after value is read once both moves are done, so it reflects the net change.
			equipStarCount = playerDataPool.EquipPack.GetEquipStarCount();
			playerDataPool.InlayData.CheckEquipAndUnEquipForInlayTips(itemByGuid);
			if (itemByGuid != null)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipedAndUnEquiped, itemByGuid.ItemGuid, gc_EQUIP_ITEM_RET.UnEquipGuid);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_PlayStarEffect);
			GameManager.gameManager.UpAndRedPointManager.CheckChangeEquip();
			Utils.OnEquipStarCountChange(mainPlayer, playerDataPool.OldStarCount, equipStarCount, mainPlayer.MenPai);
			if (itemByGuid != null && itemByGuid.GetEquipAttrTab != null && itemByGuid.GetEquipAttrTab.Component == 10)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
			}
			break;
		}
		case OperateResult.OR_SUCC_ADD_REPLACE_TYPE:
		{
			playerDataPool.OldStarCount = playerDataPool.EquipPack.GetEquipStarCount();
			// AddItem reads the piece from EquipPack before DeleteItem removes it there. The piece
			// is then looked up in the backpack by the same guid to name it in tip 93203.
			playerDataPool.BackPack.AddItem(playerDataPool.EquipPack.GetItemByGuid(gc_EQUIP_ITEM_RET.UnEquipGuid), 1);
			playerDataPool.EquipPack.DeleteItem(gc_EQUIP_ITEM_RET.UnEquipGuid, 1);
			int equipStarCount3 = playerDataPool.EquipPack.GetEquipStarCount();
			Utils.OnEquipStarCountChange(mainPlayer, playerDataPool.OldStarCount, equipStarCount3, mainPlayer.MenPai);
			GameManager.gameManager.FuncEventManager.CheckNewEventQueue();
			CItem itemByGuid2 = playerDataPool.BackPack.GetItemByGuid(gc_EQUIP_ITEM_RET.UnEquipGuid);
			if (itemByGuid2 != null)
			{
				MessageTipManager.ShowTips(93203, itemByGuid2.GetCommonItemTab.Name);
				if (itemByGuid2.GetEquipAttrTab != null && itemByGuid2.GetEquipAttrTab.Component == 10)
				{
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuInfo);
				}
			}
			break;
		}
		}
		CEventManager.Instance.FireEvent(EEventType.Event_DiamondCuiLianMain);
	}
}
