using System;

/// <summary>
/// Network time measured by the ping/pong of the PC client: the average round trip and the server's clock offset, in milliseconds.
/// </summary>
public static class TimeUtility
{
	public static long AverageRoundtripTime;
	public static long RemoteTimeOffset;

	// local milliseconds on the DateTime scale, moved to the server's clock when bServerOffset
	public static double GetServerMilliseconds(bool bServerOffset)
	{
		long local = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
		return bServerOffset ? local + RemoteTimeOffset : local;
	}
}
