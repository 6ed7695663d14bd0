/*
 * Row holder with activity type, bind flag and label fields plus three int list columns, each with
 * an index getter and a Count-backed length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharmLoveRankRewardBase table (002_Lib/Resources/Tables/FB_CharmLoveRankRewardBase.txt), filled by column name.</summary>
	public class FB_CharmLoveRankRewardBase
	{
		public int ActivityType;
		public bool IsBind;
		public string Label;
		/// <summary>
		/// The three lists start empty and are not kept the same length, so check each before
		/// indexing.
		/// </summary>
		public List<int> RewardByJobList = new List<int>();
		public List<int> RewardList = new List<int>();
		public List<int> RewardNumList = new List<int>();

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
	}
}
