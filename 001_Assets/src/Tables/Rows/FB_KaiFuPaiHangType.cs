/*
 * Holds one row: an ID, a bool IsBind, a Label, a PaiHangIndex, and six lists, four of int and two
 * of string, each with a getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KaiFuPaiHangType table (002_Lib/Resources/Tables/FB_KaiFuPaiHangType.txt), filled by column name.</summary>
	public class FB_KaiFuPaiHangType
	{
		public int ID;
		public bool IsBind;
		public string Label;
		public int PaiHangIndex;
		public List<int> GoalList = new List<int>();
		public List<int> RewardByJobList = new List<int>();
		/// <summary>
		/// RewardByJobNameList and RewardNameList hold strings, so their getters return string; a
		/// list that was never filled is empty rather than null.
		/// </summary>
		public List<string> RewardByJobNameList = new List<string>();
		/// <summary>
		/// RewardList and RewardNumList are separate lists; nothing in this class keeps their
		/// lengths equal.
		/// </summary>
		public List<int> RewardList = new List<int>();
		public List<string> RewardNameList = new List<string>();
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

		/// <summary>
		/// Returns the stored string, throwing ArgumentOutOfRangeException for an index outside the
		/// list.
		/// </summary>
		public string GetRewardByJobNameList(int index)
		{
			return RewardByJobNameList[index];
		}

		public int RewardByJobNameListLength
		{
			get { return RewardByJobNameList.Count; }
		}

		public int GetRewardList(int index)
		{
			return RewardList[index];
		}

		public int RewardListLength
		{
			get { return RewardList.Count; }
		}

		public string GetRewardNameList(int index)
		{
			return RewardNameList[index];
		}

		public int RewardNameListLength
		{
			get { return RewardNameList.Count; }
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
