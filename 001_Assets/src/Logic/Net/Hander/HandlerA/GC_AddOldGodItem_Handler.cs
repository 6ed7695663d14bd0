/*
 * Handles a GC_AddOldGodItem message. It adds the items to GuShenData, rechecks the GuShen red
 * points and fires the bag and tab refresh events. It then shows one tip and one chat line for
 * each distinct item id, with that id's count. Last, it queues each item that GuShenData allows to
 * open the auto-equip prompt. The data is updated first, so the tips, events and auto-equip checks
 * all see the new items.
 */
using System;
using System.Collections.Generic;

namespace Shark
{
	internal class GC_AddOldGodItem_Handler
	{
		public static void Execute(object msg)
		{
			GC_AddOldGodItem gc_AddOldGodItem = msg as GC_AddOldGodItem;
			if (gc_AddOldGodItem == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.AddGuShenItem(gc_AddOldGodItem);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenRefreshEquipAndBag, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			// Groups the items by Id. For example, ids 5, 5, 7 give {5:2, 7:1}, so the player sees
			// "5 ×2" and "7 ×1" instead of three separate entries.
			Dictionary<int, int> itemCounts = new Dictionary<int, int>();
			for (int i = 0; i < gc_AddOldGodItem.ItemList.Count; i++)
			{
				int id = gc_AddOldGodItem.ItemList[i].Id;
				if (!itemCounts.ContainsKey(id))
				{
					itemCounts.Add(id, 1);
				}
				else
				{
					Dictionary<int, int> countMap = itemCounts;
					int countKey = id;
					int oldCount = countMap[countKey];
					countMap[countKey] = oldCount + 1;
				}
			}
			foreach (KeyValuePair<int, int> keyValuePair in itemCounts)
			{
				MessageTipManager.ShowItemTips(keyValuePair.Key, keyValuePair.Value);
				GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.EItemInfo, keyValuePair.Key, keyValuePair.Value, null);
			}
			if (gc_AddOldGodItem.ItemList != null && gc_AddOldGodItem.ItemList.Count > 0)
			{
				GuShenData guShenData = GameManager.gameManager.PlayerDataPool.GuShenData;
				if (guShenData != null)
				{
					for (int j = 0; j < gc_AddOldGodItem.ItemList.Count; j++)
					{
						SMDOldGodItemUnit smdoldGodItemUnit = gc_AddOldGodItem.ItemList[j];
						if (smdoldGodItemUnit != null && guShenData.CanShowOpenAutoEquipUI(smdoldGodItemUnit) && guShenData.AutoEquipList != null)
						{
							// The event fires once for each queued item, each time after that
							// item's Guid has been enqueued.
							guShenData.AutoEquipList.Enqueue(smdoldGodItemUnit.Guid);
							CEventManager.Instance.FireEvent(EEventType.Event_ShowGuShenAutoEquipUI, null);
						}
					}
				}
			}
		}
	}
}
