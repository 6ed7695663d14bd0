/*
 * Has no scalar columns, only two int lists, each read through an index getter and a Length
 * property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TianDaoShengYuanReward table (002_Lib/Resources/Tables/FB_TianDaoShengYuanReward.txt), filled by column name.</summary>
	public class FB_TianDaoShengYuanReward
	{
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		/// <summary>
		/// Passes index straight to the list, so it must run from 0 to ItemIDListLength minus 1.
		/// </summary>
		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}
	}
}
