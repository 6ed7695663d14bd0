/*
 * Applies the result of moving a backpack equipment item into the favourite suit container at
 * CurrentFavIndex. Nothing happens without a main player, and once the item is marked with
 * SetTipItemNoPop a missing container ends the method. LeapEquipOk moves the item from backpack to
 * container; ReplaceEquipOk does the same and, when UnEquipGuid is positive, sends the displaced
 * item back to the backpack. Any result whose container exists ends with the collect red-point
 * event.
 */
using System.Collections.Generic;
using Games.Data;
using Games.Item;
using Games.GlobeDefine;
using Shark;
using CMainPlayer = Games.LogicObj.Obj_MainPlayer;

public class GC_FavEquip_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_FavEquip_Ret vMsg = msg as GC_FavEquip_Ret;
		if (vMsg == null)
		{
			return;
		}

		CMainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}

		PlayerData poolData = GameManager.gameManager.PlayerDataPool;
		CItem equipItem = poolData.BackPack.GetItemByGuid(vMsg.EquipGuid);
		// Runs before the result and container are checked, so the flag is set even when the
		// operation failed.
		poolData.SetTipItemNoPop(equipItem);
		OperateResult ret = (OperateResult)vMsg.OptResult;

		SuitEquipData suitEquipData = poolData.SuitEquipData;
		CItemContainer suitContainer = suitEquipData.GetSuitEquipData(suitEquipData.CurrentFavIndex);
		if(suitContainer == null)
			return;

		switch (ret)
		{
			case OperateResult.OpRetResult_LeapEquipOk:
				{
					suitContainer.AddItem(equipItem);

					poolData.BackPack.DeleteItem(equipItem.ItemGuid);
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateCollectionEquip, equipItem.ItemGuid);

					if (GameManager.gameManager.UpAndRedPointManager != null)
					{
						GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
					}
				}
				break;
			case OperateResult.OpRetResult_ReplaceEquipOk:
				{
					FB_EquipAttr equipData = FB_EquipAttrProvider.Instance.GetDataById(equipItem.ItemId);
					// 饰品做适配
					if (equipData != null && equipData.Component == 8)
					{
						List<CItem> suitContainerList = suitContainer.GetList();
						CItem unEquipItem = null;
						if (vMsg.UnEquipGuid > 0)
							unEquipItem = suitContainer.GetItemByGuid(vMsg.UnEquipGuid);
						int index = -1;
						// The new item reuses the displaced item's list position only when that
						// item sits at ring index 0; otherwise, or when no match is found, it is
						// appended with AddItem.
						if(unEquipItem != null && suitContainer.GetEquipRingIdx(unEquipItem) == 0)
                        {
							for (int i = 0; i < suitContainerList.Count; ++i)
                            {
								if(suitContainerList[i] == unEquipItem)
                                {
									index = i;
                                }
                            }
                        }

						if (index >= 0)
						{
							suitContainer.Insert2List(index, equipItem);
						}
						else
						{
							suitContainer.AddItem(equipItem);
						}
					}
					else
                    {
						suitContainer.AddItem(equipItem);
					}

					poolData.BackPack.DeleteItem(equipItem.ItemGuid);
					// The displaced item is deleted only after the new one is placed, so the index
					// found above still points at it during the insert.
					if (vMsg.UnEquipGuid > 0)
					{
                        CItem unEquipItem = suitContainer.DeleteItem(vMsg.UnEquipGuid);
                        poolData.BackPack.AddItem(unEquipItem);
                    }
					CEventManager.Instance.FireEvent(EEventType.Event_UpdateReplaceCollectionEquip, equipItem.ItemGuid, vMsg.UnEquipGuid);
                    GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
                }
				break;
		}

		CEventManager.Instance.FireEvent(EEventType.Event_UpdateCollectRedPoint);
	}
}
