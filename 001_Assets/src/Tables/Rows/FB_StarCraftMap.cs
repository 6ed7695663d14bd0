/*
 * Holds one map row of ids, strings and numbers plus OccupyRewardList and RewardCountList. Each
 * list is read by index through a Get method and sized through a Length property that returns its
 * Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarCraftMap table (002_Lib/Resources/Tables/FB_StarCraftMap.txt), filled by column name.</summary>
	public class FB_StarCraftMap
	{
		public int ID;
		public int GateCostNum;
		public int Group;
		public string Icon;
		public string Link;
		public int MarkIndex;
		public string Name;
		/// <summary>
		/// Kept as a string; no parsing of it happens in this class.
		/// </summary>
		public string Position;
		public int Quality;
		public int Score;
		public int Type;
		public List<int> OccupyRewardList = new List<int>();
		/// <summary>
		/// Read by the same index as OccupyRewardList; their Counts are not checked against each
		/// other.
		/// </summary>
		public List<int> RewardCountList = new List<int>();

		public int GetOccupyRewardList(int index)
		{
			return OccupyRewardList[index];
		}

		public int OccupyRewardListLength
		{
			get { return OccupyRewardList.Count; }
		}

		public int GetRewardCountList(int index)
		{
			return RewardCountList[index];
		}

		public int RewardCountListLength
		{
			get { return RewardCountList.Count; }
		}
	}
}
