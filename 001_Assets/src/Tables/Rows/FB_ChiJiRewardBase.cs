/*
 * Holds one reward row as plain int columns plus two int lists. Each list is read by index through
 * its Get method, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChiJiRewardBase table (002_Lib/Resources/Tables/FB_ChiJiRewardBase.txt), filled by column name.</summary>
	public class FB_ChiJiRewardBase
	{
		public int Judge;
		public int Level;
		public int MaxRank;
		public int MinRank;
		public int Title;
		public int Type;
		public List<int> RewardCountList = new List<int>();
		public List<int> RewardIDList = new List<int>();

		/// <summary>
		/// Works only for index 0 to RewardCountListLength - 1; with 2 entries, index 2 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetRewardCountList(int index)
		{
			return RewardCountList[index];
		}

		public int RewardCountListLength
		{
			get { return RewardCountList.Count; }
		}

		public int GetRewardIDList(int index)
		{
			return RewardIDList[index];
		}

		public int RewardIDListLength
		{
			get { return RewardIDList.Count; }
		}
	}
}
