/*
 * Stores one row of four int columns and two int lists, GiftIDList and GiftNumList, each read by
 * index and sized by Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VIPInvestReward table (002_Lib/Resources/Tables/FB_VIPInvestReward.txt), filled by column name.</summary>
	public class FB_VIPInvestReward
	{
		public int DayNum;
		public int MaxLvlLimit;
		public int MinLvlLimit;
		public int RefreshType;
		/// <summary>
		/// The two gift lists have no length check between them, so read a shared index only when
		/// it is below both lengths.
		/// </summary>
		public List<int> GiftIDList = new List<int>();
		public List<int> GiftNumList = new List<int>();

		public int GetGiftIDList(int index)
		{
			return GiftIDList[index];
		}

		public int GiftIDListLength
		{
			get { return GiftIDList.Count; }
		}

		public int GetGiftNumList(int index)
		{
			return GiftNumList[index];
		}

		public int GiftNumListLength
		{
			get { return GiftNumList.Count; }
		}
	}
}
