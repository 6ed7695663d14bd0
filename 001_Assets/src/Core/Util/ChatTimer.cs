using System.Collections.Generic;
using Shark;

/// <summary>
/// The wait between two messages on a chat channel (FB_ChatLimit.TimeLimit seconds). A channel whose VIPLevel the
/// player has reached has no wait. Times are the game's clock in seconds (Time.time).
/// </summary>
public class ChatTimer
{
	private int m_VipLevel;

	// channel -> time of the last message sent on it
	private readonly Dictionary<EChannalType, float> m_LastChatTime = new Dictionary<EChannalType, float>();

	public ChatTimer(float fNowTime, int nOldVipLevel, int nNowVipLevel)
	{
		CleanUpTimer(fNowTime, nOldVipLevel, nNowVipLevel);
	}

	// the VIP level changed (or the player entered): the waits start over
	public void CleanUpTimer(float fNowTime, int nOldVipLevel, int nNowVipLevel)
	{
		m_VipLevel = nNowVipLevel;
		m_LastChatTime.Clear();
	}

	public void ResetTimer(EChannalType channel, float fNowTime)
	{
		m_LastChatTime[channel] = fNowTime;
	}

	// seconds still to wait (0 or less: may chat)
	public float GetLeftTime(float fNowTime, EChannalType channel)
	{
		float lastTime;
		if (!m_LastChatTime.TryGetValue(channel, out lastTime))
		{
			return 0;
		}
		FB_ChatLimit limit = FB_ChatLimitProvider.Instance.GetDataById((int)channel);
		if (limit == null || (limit.VIPLevel > 0 && m_VipLevel >= limit.VIPLevel))
		{
			return 0;
		}
		return lastTime + limit.TimeLimit - fNowTime;
	}

	public bool CanChatByTime(float fNowTime, EChannalType channel)
	{
		return GetLeftTime(fNowTime, channel) <= 0;
	}
}
