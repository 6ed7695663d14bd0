/*
 * Holds one row: ID, BangYin, BangYuan, HonorNeed, and two integer lists, CountItemList and
 * IdItemList, each read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LadderHonor table (002_Lib/Resources/Tables/FB_LadderHonor.txt), filled by column name.</summary>
	public class FB_LadderHonor
	{
		public int ID;
		public int BangYin;
		public int BangYuan;
		public int HonorNeed;
		/// <summary>
		/// Both lists start empty; their lengths are not checked against each other.
		/// </summary>
		public List<int> CountItemList = new List<int>();
		public List<int> IdItemList = new List<int>();

		public int GetCountItemList(int index)
		{
			return CountItemList[index];
		}

		public int CountItemListLength
		{
			get { return CountItemList.Count; }
		}

		public int GetIdItemList(int index)
		{
			return IdItemList[index];
		}

		public int IdItemListLength
		{
			get { return IdItemList.Count; }
		}
	}
}
