/*
 * Stores item, page and shop ids, a float HighTime and two integer lists, each with an index
 * getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangXunBao table (002_Lib/Resources/Tables/FB_HunJiangXunBao.txt), filled by column name.</summary>
	public class FB_HunJiangXunBao
	{
		public int NeedItemId;
		public int PageId;
		public int ShopItemId;
		public float HighTime;
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		/// <summary>
		/// An out-of-range index throws. ItemNumListLength may differ from ItemIDListLength,
		/// because nothing here checks them against each other.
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
