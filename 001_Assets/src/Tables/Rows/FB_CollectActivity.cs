/*
 * Holds one row with three int columns and two show-item lists, ids and numbers. Each list is read
 * by index, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CollectActivity table (002_Lib/Resources/Tables/FB_CollectActivity.txt), filled by column name.</summary>
	public class FB_CollectActivity
	{
		public int ID;
		public int DropDescID;
		public int SumItem;
		public List<int> ShowItemIDList = new List<int>();
		public List<int> ShowItemNumList = new List<int>();

		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for any index outside 0 to ShowItemNumListLength - 1.
		/// </summary>
		public int GetShowItemNumList(int index)
		{
			return ShowItemNumList[index];
		}

		public int ShowItemNumListLength
		{
			get { return ShowItemNumList.Count; }
		}
	}
}
