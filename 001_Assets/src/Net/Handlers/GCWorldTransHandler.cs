/*
 * Only fires Event_WorldTransferRespond. None of the message's fields are read here.
 */
using System.Collections.Generic;
using Shark;

// 世界传送: 服务器同意传送到 SceneId
public class GCWorldTransHandler
{
	public static void Execute(object msg)
	{
		GC_WorldTrans vMsg = msg as GC_WorldTrans;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_WorldTransferRespond);
	}
}
