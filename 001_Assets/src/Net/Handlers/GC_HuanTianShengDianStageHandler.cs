/*
 * Forwards State in one event; no other field is read, and the stage isn't stored.
 */
using System.Collections.Generic;
using Shark;

// 幻天圣殿: 副本阶段
public class GC_HuanTianShengDianStageHandler
{
	public static void Execute(object msg)
	{
		GC_HuanTianShengDianStage vMsg = msg as GC_HuanTianShengDianStage;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateHuanTianShenDianStage, vMsg.State);
	}
}
