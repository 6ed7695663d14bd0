/*
 * Passes player count, maximum count, match success flag and match time straight into one event;
 * nothing is stored.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 匹配等待房间人数同步
public class GC_ChickLittleSynchronizationHandler
{
	public static void Execute(object msg)
	{
		GC_ChickLittleSynchronization vMsg = msg as GC_ChickLittleSynchronization;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateChickenLittleWaitRoomNum, vMsg.PlayerNum, vMsg.MaxNum, vMsg.IsMatchSuccess, vMsg.MatchTime);
	}
}
