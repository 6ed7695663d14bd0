/*
 * Stores one row of five int columns and two int lists, each list read by index and sized by its
 * Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TreasureShow table (002_Lib/Resources/Tables/FB_TreasureShow.txt), filled by column name.</summary>
	public class FB_TreasureShow
	{
		public int LevelMax;
		public int LevelMin;
		public int RateShowDesc;
		public int RateShowTitle;
		public int TreasureType;
		/// <summary>
		/// ItemNumList and ShowItemIDList have no length check against each other, so bound any
		/// shared index by both lengths.
		/// </summary>
		public List<int> ItemNumList = new List<int>();
		public List<int> ShowItemIDList = new List<int>();

		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}

		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}
	}
}
