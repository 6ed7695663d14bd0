/*
 * Holds one row made only of two integer lists, ItemCountList and ItemIDList, each read by index
 * and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryShowItem table (002_Lib/Resources/Tables/FB_MarryShowItem.txt), filled by column name.</summary>
	public class FB_MarryShowItem
	{
		/// <summary>
		/// Starts empty; its length is not tied to ItemIDList's.
		/// </summary>
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIDList = new List<int>();

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}
	}
}
