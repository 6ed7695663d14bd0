using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WeekPlan table (002_Lib/Resources/Tables/FB_WeekPlan.txt), filled by column name.</summary>
	public class FB_WeekPlan
	{
		public List<int> TimeList = new List<int>();

		public int GetTimeList(int index)
		{
			return TimeList[index];
		}

		public int TimeListLength
		{
			get { return TimeList.Count; }
		}
	}
}
