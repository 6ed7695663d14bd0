/*
 * Holds one row as public fields and two int lists, each created empty and read through an index
 * getter and a Count-based length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHNiuDanJi table (002_Lib/Resources/Tables/FB_SYHNiuDanJi.txt), filled by column name.</summary>
	public class FB_SYHNiuDanJi
	{
		public int ID;
		public int MaxTime;
		public List<int> ItemIdList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to ItemIdListLength minus 1.
		/// </summary>
		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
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
