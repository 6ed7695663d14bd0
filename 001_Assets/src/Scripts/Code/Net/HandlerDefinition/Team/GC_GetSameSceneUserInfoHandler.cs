/*
 * Forwards the same-scene user list from the message, as a List of SameSceneUserInfo, to
 * Event_GetSameSceneUserInfo listeners without storing it.
 */
using System.Collections.Generic;
using Games;
using Shark;

internal class GC_GetSameSceneUserInfoHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_GetSameSceneUserInfo gC_GetSameSceneUserInfo = msg as Shark.GC_GetSameSceneUserInfo;
		if (gC_GetSameSceneUserInfo == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<List<Shark.SameSceneUserInfo>>(EEventType.Event_GetSameSceneUserInfo, gC_GetSameSceneUserInfo.UserList, null);
	}
}
