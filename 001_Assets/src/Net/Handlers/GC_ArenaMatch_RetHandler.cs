/*
 * Nothing is stored here: each OptType only fires events on the shared ladder battle UI, and any
 * OptType outside 4 to 7 does nothing.
 */
using System.Collections.Generic;
using Shark;

// 竞技场对战: 与天梯同一套对战界面 (OptType 4 对手血量/罡气, 5 开始倒计时, 6 30 秒倒计时, 7 重置倒计时)
public class GC_ArenaMatch_RetHandler
{
	public static void Execute(object msg)
	{
		GC_ArenaMatch_Ret vMsg = msg as GC_ArenaMatch_Ret;
		if (vMsg == null)
		{
			return;
		}
		switch (vMsg.OptType)
		{
			case 4:
				// Health and LingGang are always sent as a pair, with -1 first as in the arena
				// match target handler.
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetHp_Other, -1, vMsg.CurHp, vMsg.HpMax);
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTargetLingGang, vMsg.CurLingGang, vMsg.MaxLingGang, vMsg.IsLingGangCD);
				break;
			case 5:
				// Type 5 resets both the countdown and the target's health, while type 7 resets
				// only the countdown.
				CEventManager.Instance.FireEvent(EEventType.Event_RestLadderCountTime);
				CEventManager.Instance.FireEvent(EEventType.Event_LadderResetTargetHp);
				break;
			case 6:
				CEventManager.Instance.FireEvent(EEventType.Event_Start30CountTime, vMsg.StartTime);
				break;
			case 7:
				CEventManager.Instance.FireEvent(EEventType.Event_RestLadderCountTime);
				break;
		}
	}
}
