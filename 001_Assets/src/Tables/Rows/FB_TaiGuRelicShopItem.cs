/*
 * Holds one shop row as six scalar columns, one of them a string, and two int lists, each read
 * through an index getter and a Length property that returns the list's Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TaiGuRelicShopItem table (002_Lib/Resources/Tables/FB_TaiGuRelicShopItem.txt), filled by column name.</summary>
	public class FB_TaiGuRelicShopItem
	{
		public int RmbTabId;
		public int CcurPrice;
		public string ItemName;
		public int LimitBuyNum;
		public int MoneyType;
		public int Quality;
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so an index below 0 or not below ItemIDListLength throws
		/// ArgumentOutOfRangeException.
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
