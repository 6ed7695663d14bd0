/*
 * Holds one row made only of two integer lists, RewardList and RewardNumList, each read by index
 * and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LevelCompensate table (002_Lib/Resources/Tables/FB_LevelCompensate.txt), filled by column name.</summary>
	public class FB_LevelCompensate
	{
		/// <summary>
		/// Starts as an empty list, so RewardListLength is zero until the row is filled.
		/// </summary>
		public List<int> RewardList = new List<int>();
		public List<int> RewardNumList = new List<int>();

		public int GetRewardList(int index)
		{
			return RewardList[index];
		}

		public int RewardListLength
		{
			get { return RewardList.Count; }
		}

		public int GetRewardNumList(int index)
		{
			return RewardNumList[index];
		}

		public int RewardNumListLength
		{
			get { return RewardNumList.Count; }
		}
	}
}
