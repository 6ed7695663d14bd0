/*
 * Keeps one row's ID, consumed money, days and type with an item id list and an item count list;
 * the getters index those lists directly and the Length properties return their Counts.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GrowUpBag table (002_Lib/Resources/Tables/FB_GrowUpBag.txt), filled by column name.</summary>
	public class FB_GrowUpBag
	{
		public int ID;
		public int ConsumeMoney;
		public int Days;
		public int Type;
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumList = new List<int>();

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
