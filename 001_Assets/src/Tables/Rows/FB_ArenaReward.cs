/*
 * Row holder with scalar fields and two int list columns, each read through an index getter and a
 * Count-backed length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ArenaReward table (002_Lib/Resources/Tables/FB_ArenaReward.txt), filled by column name.</summary>
	public class FB_ArenaReward
	{
		public int ID;
		public int Infor;
		public int RankMax;
		public int RankMin;
		public int RewardType;
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();

		/// <summary>
		/// No bounds check here: an index outside 0 to ItemCountListLength - 1 throws from the list
		/// indexer.
		/// </summary>
		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}
	}
}
