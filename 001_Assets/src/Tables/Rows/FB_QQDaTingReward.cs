/*
 * Holds one reward row: four integer fields plus a count list and an id list. Each list has an
 * index getter and a length property over it.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the QQDaTingReward table (002_Lib/Resources/Tables/FB_QQDaTingReward.txt), filled by column name.</summary>
	public class FB_QQDaTingReward
	{
		public int ID;
		public int Flag;
		public int Param;
		public int Type;
		/// <summary>
		/// The count list and the id list are separate, so code that pairs them by position must
		/// check both lengths first.
		/// </summary>
		public List<int> RewardCountList = new List<int>();
		public List<int> RewardIDList = new List<int>();

		public int GetRewardCountList(int index)
		{
			return RewardCountList[index];
		}

		/// <summary>
		/// Stays 0 while the list is empty.
		/// </summary>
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
