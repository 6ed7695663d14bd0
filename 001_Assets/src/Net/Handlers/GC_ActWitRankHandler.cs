/*
 * Stores nothing. The listener gets the message's own rank list and score through the event, so
 * anything the listener does to the list changes the message's list.
 */
using System.Collections.Generic;
using Shark;

// 智力比拼（ZhiLiBiPinUILogic 490）的排行：CG_ActWitRank 的回包，各玩家（名字、VIP、境界、积分、答对数）与自己的积分（Value），
// 由界面的 ShowRank（听 Event_UpdateDaTiRankInfo）显示
public class GC_ActWitRankHandler
{
	public static void Execute(object msg)
	{
		GC_ActWitRank vMsg = msg as GC_ActWitRank;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent<List<RankActWitPlayerData>, int>(EEventType.Event_UpdateDaTiRankInfo, vMsg.RankActWitData, vMsg.Value);
	}
}
