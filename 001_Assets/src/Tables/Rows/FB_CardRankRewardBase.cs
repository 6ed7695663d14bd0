/*
 * Row holder with id, bind flag and label fields plus four int list columns; every list has a Get
 * method that indexes it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardRankRewardBase table (002_Lib/Resources/Tables/FB_CardRankRewardBase.txt), filled by column name.</summary>
	public class FB_CardRankRewardBase
	{
		public int ID;
		public bool IsBind;
		public string Label;
		/// <summary>
		/// All four lists start empty and nothing here keeps their lengths equal, so check each
		/// Length before indexing.
		/// </summary>
		public List<int> GoalList = new List<int>();
		public List<int> RewardByJobList = new List<int>();
		public List<int> RewardList = new List<int>();
		public List<int> RewardNumList = new List<int>();

		public int GetGoalList(int index)
		{
			return GoalList[index];
		}

		public int GoalListLength
		{
			get { return GoalList.Count; }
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
	}
}
