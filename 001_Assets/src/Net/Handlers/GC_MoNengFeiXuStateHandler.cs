/*
 * Forwards the dungeon's State value unchanged to the stage event. No stored data is touched.
 */
using System.Collections.Generic;
using Shark;

// 魔能废墟: 副本阶段
public class GC_MoNengFeiXuStateHandler
{
	public static void Execute(object msg)
	{
		GC_MoNengFeiXuState vMsg = msg as GC_MoNengFeiXuState;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateMoNengFeiXuStage, vMsg.State);
	}
}
