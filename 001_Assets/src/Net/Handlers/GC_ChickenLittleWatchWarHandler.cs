/*
 * Forwards only PlayerGuid in one event; nothing is stored or checked beyond the null cast.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 出局后可观战的玩家
public class GC_ChickenLittleWatchWarHandler
{
	public static void Execute(object msg)
	{
		GC_ChickenLittleWatchWar vMsg = msg as GC_ChickenLittleWatchWar;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_GetChickenLittleGuardData, vMsg.PlayerGuid);
	}
}
