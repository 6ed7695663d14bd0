/*
 * Stores one row's special item and its count, plus an item count list and an item id list, each
 * read by index and sized by its own Length property, which returns 0 for an empty list.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GreetingCardReward table (002_Lib/Resources/Tables/FB_GreetingCardReward.txt), filled by column name.</summary>
	public class FB_GreetingCardReward
	{
		public int SpecialCount;
		public int SpecialItem;
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemList = new List<int>();

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}
	}
}
