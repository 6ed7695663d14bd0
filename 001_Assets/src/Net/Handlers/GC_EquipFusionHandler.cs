/*
 * Puts one fusion entry into the shared EquipFusionData list, then fires the fusion data and red
 * point events.
 */
using System.Collections.Generic;
using Shark;

// 装备融合: 某融合位的数据
public class GC_EquipFusionHandler
{
	public static void Execute(object msg)
	{
		GC_EquipFusion vMsg = msg as GC_EquipFusion;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.EquipFusionData == null)
		{
			return;
		}
		List<SMDEquipFusionData> list = GameManager.gameManager.PlayerDataPool.EquipFusionData;
		// Entries are keyed by FustionBaseId: a matching entry is replaced in place, otherwise the
		// new one is appended.
		int index = list.FindIndex(d => d.FustionBaseId == vMsg.EquipFusionData.FustionBaseId);
		if (index >= 0)
		{
			list[index] = vMsg.EquipFusionData;
		}
		else
		{
			list.Add(vMsg.EquipFusionData);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateFusionData);
		CEventManager.Instance.FireEvent(EEventType.Event_CheckEquipFusionRedPoint);
	}
}
