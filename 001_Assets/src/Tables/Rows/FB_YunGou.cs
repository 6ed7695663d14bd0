/*
 * Holds one row with three prices kept as strings and five integer lists, each read by index
 * through a Get method and counted by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the YunGou table (002_Lib/Resources/Tables/FB_YunGou.txt), filled by column name.</summary>
	public class FB_YunGou
	{
		/// <summary>
		/// The prices are strings, so any arithmetic on them needs a parse first.
		/// </summary>
		public string FirstPrice;
		public string Price;
		public string SecPrice;
		/// <summary>
		/// The five lists start empty and each keeps its own length, so an index valid for
		/// RewardList may not be valid for RewardNumList.
		/// </summary>
		public List<int> FirstRewardByJobList = new List<int>();
		public List<int> RewardByJobList = new List<int>();
		public List<int> RewardList = new List<int>();
		public List<int> RewardNumList = new List<int>();
		public List<int> SecRewardByJobList = new List<int>();

		public int GetFirstRewardByJobList(int index)
		{
			return FirstRewardByJobList[index];
		}

		public int FirstRewardByJobListLength
		{
			get { return FirstRewardByJobList.Count; }
		}

		public int GetRewardByJobList(int index)
		{
			return RewardByJobList[index];
		}

		public int RewardByJobListLength
		{
			get { return RewardByJobList.Count; }
		}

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

		public int GetSecRewardByJobList(int index)
		{
			return SecRewardByJobList[index];
		}

		public int SecRewardByJobListLength
		{
			get { return SecRewardByJobList.Count; }
		}
	}
}
