/*
 * Holds one row of ints plus ItemCountList and ItemIdList, both created empty and read through
 * index getters and Count-based lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHZaDanPingGuoNumReward table (002_Lib/Resources/Tables/FB_SYHZaDanPingGuoNumReward.txt), filled by column name.</summary>
	public class FB_SYHZaDanPingGuoNumReward
	{
		public int Id;
		public int Group;
		public int Num;
		public int Type;
		/// <summary>
		/// WorldLvMax and WorldLvMin are stored as given, and the class does not check that the
		/// minimum is below the maximum.
		/// </summary>
		public int WorldLvMax;
		public int WorldLvMin;
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();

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
