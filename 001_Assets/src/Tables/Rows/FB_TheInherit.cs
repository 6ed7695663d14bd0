/*
 * Stores one row of four int columns and five lists, four of ints and one of strings, each behind
 * a Get method that indexes it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TheInherit table (002_Lib/Resources/Tables/FB_TheInherit.txt), filled by column name.</summary>
	public class FB_TheInherit
	{
		public int Id;
		public int InheritId;
		public int InheritLevelLimit;
		public int LevelLimit;
		public List<int> AchievementIDList = new List<int>();
		public List<int> FakeObjIDList = new List<int>();
		/// <summary>
		/// The only string list in this row, so GetInheritDesList returns string while the other
		/// getters return int.
		/// </summary>
		public List<string> InheritDesList = new List<string>();
		public List<int> InheritRewardList = new List<int>();
		public List<int> InheritRewardNumList = new List<int>();

		/// <summary>
		/// For a list of 3 entries the valid indexes are 0, 1 and 2, and index 3 throws.
		/// </summary>
		public int GetAchievementIDList(int index)
		{
			return AchievementIDList[index];
		}

		public int AchievementIDListLength
		{
			get { return AchievementIDList.Count; }
		}

		public int GetFakeObjIDList(int index)
		{
			return FakeObjIDList[index];
		}

		public int FakeObjIDListLength
		{
			get { return FakeObjIDList.Count; }
		}

		public string GetInheritDesList(int index)
		{
			return InheritDesList[index];
		}

		public int InheritDesListLength
		{
			get { return InheritDesList.Count; }
		}

		public int GetInheritRewardList(int index)
		{
			return InheritRewardList[index];
		}

		public int InheritRewardListLength
		{
			get { return InheritRewardList.Count; }
		}

		/// <summary>
		/// InheritRewardNumList's length is not tied to InheritRewardList's, so check both Length
		/// values before reading one index from each.
		/// </summary>
		public int GetInheritRewardNumList(int index)
		{
			return InheritRewardNumList[index];
		}

		public int InheritRewardNumListLength
		{
			get { return InheritRewardNumList.Count; }
		}
	}
}
