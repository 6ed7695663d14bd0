using System;

namespace Shark
{
	/// <summary>
	/// Time rules of activities and of counters kept in mission data, on the server's clock.
	/// A refresh period is named by the date it began, as yyMMdd (a day begins at 0:00, or at 6:00 for the "Six" kinds;
	/// a week on Monday; a month on its 1st): a stored stamp that differs from CheckRefreshTime's is from an old period.
	/// Activity times: HHmm every day, dHHmm every week (d = 1 Monday .. 7 Sunday), seconds since 1970 for a fixed time.
	/// </summary>
	public class TimeCheckHelp
	{
		private static TimeCheckHelp m_Instance;

		public static TimeCheckHelp Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new TimeCheckHelp();
				}
				return m_Instance;
			}
		}

		private static readonly DateTime m_Epoch = new DateTime(1970, 1, 1);

		public static DateTime GetCurServerDateTime()
		{
			return new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
		}

		private static int Stamp(DateTime date)
		{
			return (date.Year % 100) * 10000 + date.Month * 100 + date.Day;
		}

		// the stamp of the period that is running now (the stored stamp nOld is compared with it by the caller)
		public static int CheckRefreshTime(long nOld, ERefreshType type = ERefreshType.ERT_NULL)
		{
			DateTime now = GetCurServerDateTime();
			string name = type.ToString();
			if (name.IndexOf("Six", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				now = now.AddHours(-6);
			}
			if (name.IndexOf("Week", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				int fromMonday = ((int)now.DayOfWeek + 6) % 7;
				return Stamp(now.Date.AddDays(-fromMonday));
			}
			if (name.IndexOf("Mon", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return Stamp(new DateTime(now.Year, now.Month, 1));
			}
			return Stamp(now.Date);
		}

		public static int GetShenYuRefreshTime()
		{
			return CheckRefreshTime(0, ERefreshType.Day);
		}

		// minutes from the given time of this day (HHmm) or week (dHHmm) to now
		private static int MinutesSince(DateTime now, bool bWeek, int time)
		{
			int nowMinutes = now.Hour * 60 + now.Minute;
			int timeMinutes = time / 100 % 100 * 60 + time % 100;
			if (bWeek)
			{
				int weekDay = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
				nowMinutes += (weekDay - 1) * 24 * 60;
				timeMinutes += (time / 10000 - 1) * 24 * 60;
			}
			return nowMinutes - timeMinutes;
		}

		public bool IsTrigger_BeginTime(ETimeType type, int time)
		{
			DateTime now = GetCurServerDateTime();
			switch (type)
			{
				case ETimeType.EAlways:
					return true;
				case ETimeType.EFixedTime:
					return now >= GetTime(time);
				case ETimeType.EEveryWeek:
					return MinutesSince(now, true, time) >= 0;
				default:
					return MinutesSince(now, false, time) >= 0;
			}
		}

		public bool IsTrigger_EndTime(ETimeType type, int time)
		{
			DateTime now = GetCurServerDateTime();
			switch (type)
			{
				case ETimeType.EAlways:
					return true;
				case ETimeType.EFixedTime:
					return now < GetTime(time);
				case ETimeType.EEveryWeek:
					return MinutesSince(now, true, time) < 0;
				default:
					return MinutesSince(now, false, time) < 0;
			}
		}

		public static bool IsInOpenTime(int openType, int openTime, int endTime)
		{
			return Instance.IsTrigger_BeginTime((ETimeType)openType, openTime) && Instance.IsTrigger_EndTime((ETimeType)openType, endTime);
		}

		// is it now the given minute: HHmm every day, dHHmm every week (d = 0 any day)
		public static bool IsTrigger(ETriggerType type, int time)
		{
			DateTime now = GetCurServerDateTime();
			if (now.Hour * 100 + now.Minute != time % 10000)
			{
				return false;
			}
			if (type == ETriggerType.Week && time / 10000 != 0)
			{
				int weekDay = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
				return weekDay == time / 10000;
			}
			return true;
		}

		// both HHmmss: the limited activity's moment has come this second
		public static bool IsTrigger_LimitActivity(int nNowTime, int nTriggerTime)
		{
			return nNowTime == nTriggerTime;
		}

		// have nDays whole days passed since the date
		public static bool IsAfterDays(DateTime date, int nDays)
		{
			return (GetCurServerDateTime().Date - date.Date).TotalDays >= nDays;
		}

		// seconds since 1970
		public static DateTime GetTime(int nSeconds)
		{
			return m_Epoch.AddSeconds(nSeconds);
		}

		// milliseconds on the DateTime scale, as the server sends its times
		public static DateTime SetTimeLongToDateTime(long lTime)
		{
			return new DateTime(lTime * TimeSpan.TicksPerMillisecond);
		}
	}
}
