/*
 * Holds one int column, Cost, and two int lists, each exposed through an index getter and a
 * Count-backed Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VipDayGift table (002_Lib/Resources/Tables/FB_VipDayGift.txt), filled by column name.</summary>
	public class FB_VipDayGift
	{
		public int Cost;
		public List<int> DayGiftIDList = new List<int>();
		public List<int> DayGiftNumList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so an index of DayGiftIDListLength or more throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetDayGiftIDList(int index)
		{
			return DayGiftIDList[index];
		}

		public int DayGiftIDListLength
		{
			get { return DayGiftIDList.Count; }
		}

		public int GetDayGiftNumList(int index)
		{
			return DayGiftNumList[index];
		}

		public int DayGiftNumListLength
		{
			get { return DayGiftNumList.Count; }
		}
	}
}
