/*
 * Holds three int lists, each created empty and read through an index getter and a length property
 * that returns Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianShiQiangGou table (002_Lib/Resources/Tables/FB_SYHXianShiQiangGou.txt), filled by column name.</summary>
	public class FB_SYHXianShiQiangGou
	{
		/// <summary>
		/// The three lists are filled independently, and nothing here checks that ItemIdList,
		/// LimitNumList and RMBList have the same count.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> LimitNumList = new List<int>();
		public List<int> RMBList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetLimitNumList(int index)
		{
			return LimitNumList[index];
		}

		public int LimitNumListLength
		{
			get { return LimitNumList.Count; }
		}

		public int GetRMBList(int index)
		{
			return RMBList[index];
		}

		public int RMBListLength
		{
			get { return RMBList.Count; }
		}
	}
}
