using System;

/// <summary>
/// Day counts on the server's clock.
/// </summary>
public static class TimeCheck
{
	public static bool IsAfterDays(DateTime date, int nDays)
	{
		return Shark.TimeCheckHelp.IsAfterDays(date, nDays);
	}
}
