using System.Collections.Generic;
using Shark;

// 天道圣源: 进入副本, 打开面板 (the stages' panel 374; in the copy scene, its stage panel)
public class GC_TianDaoShengYuanInit_Handler
{
	public static void Execute(object msg)
	{
		GC_TianDaoShengYuanInit vMsg = msg as GC_TianDaoShengYuanInit;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_TianDaoShengYuanPanel);
		// in the stage's copy scene: the tracker's stage panel (MoneyCopySceneStageUILogic) turns to the TianDao stage and
		// shows its rank button (375)
		CEventManager.Instance.FireEvent(EEventType.Event_TianDaoShengYuanLvl);
	}
}
