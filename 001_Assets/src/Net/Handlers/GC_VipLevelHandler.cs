/*
 * Stores the VIP level, exp and time from the server, then refreshes the chat timers and the VIP
 * UI.
 */
using System.Collections.Generic;
using Shark;

// VIP: 等级/经验/到期时间同步
public class GC_VipLevelHandler
{
	public static void Execute(object msg)
	{
		GC_VipLevel vMsg = msg as GC_VipLevel;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.VipInfo == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int oldLevel = pool.VipLvl;
		pool.VipLvl = vMsg.VipInfo.VIPLvl;
		pool.VipExp = vMsg.VipInfo.VIPExp;
		pool.VipTime = vMsg.VipInfo.VIPTime;
		// The timers are rebuilt when none exist yet or when the VIP level changed.
		if (GameManager.gameManager.ChatManager.ChatLimitTime == null || oldLevel != pool.VipLvl)
		{
			GameManager.gameManager.ChatManager.CleanUpChatTimer(UnityEngine.Time.time, oldLevel, pool.VipLvl);
		}
		// The level-up display shows only on a rise from a non-negative old level, so 2 to 3 shows
		// it but -1 to 3 does not.
		if (pool.VipLvl > oldLevel && oldLevel >= 0)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_ShowVIPLevelUp);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateVipPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateVipUIPanel);
		CEventManager.Instance.FireEvent(EEventType.Event_ShowVipTimeInfo);
	}
}
