using System;

/// <summary>
/// Local and server time in milliseconds on the DateTime scale (new DateTime(ms * 10000) gives the date).
/// The server time is the local time moved by the offset that the ping/pong exchange measures.
/// Activity times are read by TimeCheckHelp.
/// </summary>
public class ServerTimeHelper
{
	// server time minus local time, in milliseconds
	private static long m_ServerTimeOffset;

	public static long CurLocalTime
	{
		get { return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; }
	}

	public static long CurServerTime
	{
		get { return CurLocalTime + m_ServerTimeOffset; }
	}

	// pong received: the server's time when it answered plus half the round trip is the server's time now
	public static void UpdateTime(long sendPingTime, long sendPongTime)
	{
		long now = CurLocalTime;
		long roundTrip = now - sendPingTime;
		if (roundTrip < 0)
		{
			return;
		}
		m_ServerTimeOffset = sendPongTime + roundTrip / 2 - now;
	}

	// round trip of the ping sent at sendPingTime, in milliseconds
	public static int GetPingTime(long sendPingTime)
	{
		return (int)(CurLocalTime - sendPingTime);
	}

	// seconds since 1970-01-01 (local)
	public static int ConvertDateTimeInt(DateTime time)
	{
		return (int)(time - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static DateTime GeDateTimeAddMintes(long ticks, int nMinutes)
	{
		return new DateTime(ticks).AddMinutes(nMinutes);
	}

	public DateTime GetCurDateTime()
	{
		return Shark.TimeCheckHelp.GetCurServerDateTime();
	}

	public int GetCurHour()
	{
		return GetCurDateTime().Hour;
	}

	public int GetCurMinute()
	{
		return GetCurDateTime().Minute;
	}

	public bool IsTrigger_BeginTime(int openTimeType, int openTime)
	{
		return Shark.TimeCheckHelp.Instance.IsTrigger_BeginTime((Shark.ETimeType)openTimeType, openTime);
	}

	public bool IsTrigger_EndTime(int openTimeType, int endTime)
	{
		return Shark.TimeCheckHelp.Instance.IsTrigger_EndTime((Shark.ETimeType)openTimeType, endTime);
	}
}
