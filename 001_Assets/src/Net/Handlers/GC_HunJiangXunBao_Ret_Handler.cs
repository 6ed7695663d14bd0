/*
 * Stores TreasureValue in StarSoulData, then branches on item count: one item goes to the single
 * item event, more become CItems for the show panel, and zero fires neither.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

// 魂将寻宝: 寻宝结果; 单抽时转盘停在所得物品, 多抽时弹出展示面板
public class GC_HunJiangXunBao_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_HunJiangXunBao_Ret vMsg = msg as GC_HunJiangXunBao_Ret;
		if (vMsg == null)
		{
			return;
		}
		StarSoulData data = GameManager.gameManager.PlayerDataPool.StarSoulData;
		data.XunBaoValue = vMsg.TreasureValue;
		if (vMsg.ItemId.Count == 1)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ShowHunJiangXunBaoItem, vMsg.ItemId[0], vMsg.AddTreasureMoney);
		}
		else if (vMsg.ItemId.Count > 1)
		{
			List<CItem> items = new List<CItem>();
			int equipIndex = 0;
			for (int i = 0; i < vMsg.ItemId.Count; i++)
			{
				FB_CommonItem itemTab = FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId[i]);
				CItem item;
				// Items whose table ClassID is 4 take the next unused EquipItem entry: items 4,
				// other, 4 use EquipItem[0] then [1], and once EquipItem runs out a plain CItem is
				// built.
				if (itemTab != null && itemTab.ClassID == 4 && equipIndex < vMsg.EquipItem.Count)
				{
					item = new CItem(vMsg.EquipItem[equipIndex]);
					equipIndex++;
				}
				else
				{
					item = new CItem();
					item.ItemId = vMsg.ItemId[i];
				}
				// Counts pair with ItemId by index and default to 1 when ItemCount is shorter.
				item.ItemCount = i < vMsg.ItemCount.Count ? vMsg.ItemCount[i] : 1;
				items.Add(item);
			}
			CEventManager.Instance.FireEvent(EEventType.Event_ShowTreasureShowPanel, items, vMsg.XunBaoType, vMsg.AddTreasureMoney, vMsg.TreasureValue);
		}
		// Fires for every message, whatever the item count.
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasureValue);
	}
}
