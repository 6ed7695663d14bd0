using System;

/// <summary>
/// The ladder's seasons run by calendar month on the server's clock: the next season begins on the 1st of next month at 0:00.
/// </summary>
public class LadderUtils
{
	private static DateTime NextSeasonBegin()
	{
		DateTime now = Shark.TimeCheckHelp.GetCurServerDateTime();
		return new DateTime(now.Year, now.Month, 1).AddMonths(1);
	}

	// the month (1..12) of the next season
	public static int NextMonth()
	{
		return NextSeasonBegin().Month;
	}

	// time left in this season, as "1天2小時3分鐘4秒"
	public static string GetRefreshTime()
	{
		TimeSpan left = NextSeasonBegin() - Shark.TimeCheckHelp.GetCurServerDateTime();
		return Utils.GetTimeStrByMilSec((long)left.TotalMilliseconds);
	}
}
