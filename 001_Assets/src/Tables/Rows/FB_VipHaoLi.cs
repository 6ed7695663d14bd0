/*
 * Holds one row of four scalar columns and eight lists, seven of ints and one of strings. Each
 * list has a Get method that indexes it directly and a Length property that returns its Count. The
 * lists carry no shared length rule.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the VipHaoLi table (002_Lib/Resources/Tables/FB_VipHaoLi.txt), filled by column name.</summary>
	public class FB_VipHaoLi
	{
		public int IconHeight;
		public string IconPath;
		public int IconWidth;
		/// <summary>
		/// Power is the only long column in this row, so copying it into an int needs a cast and
		/// can lose values outside int range.
		/// </summary>
		public long Power;
		public List<int> ItemIdList = new List<int>();
		public List<int> NumberList = new List<int>();
		public List<int> ParamIdList = new List<int>();
		/// <summary>
		/// ResPathList holds ints, not strings, and GetResPathList returns int.
		/// </summary>
		public List<int> ResPathList = new List<int>();
		public List<int> RewardIDList = new List<int>();
		public List<int> RewardNumberList = new List<int>();
		public List<string> TaskList = new List<string>();
		public List<int> UiInfoIdList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetNumberList(int index)
		{
			return NumberList[index];
		}

		public int NumberListLength
		{
			get { return NumberList.Count; }
		}

		public int GetParamIdList(int index)
		{
			return ParamIdList[index];
		}

		public int ParamIdListLength
		{
			get { return ParamIdList.Count; }
		}

		public int GetResPathList(int index)
		{
			return ResPathList[index];
		}

		public int ResPathListLength
		{
			get { return ResPathList.Count; }
		}

		/// <summary>
		/// With RewardIDListLength 4 and RewardNumberListLength 3, index 3 reads from RewardIDList
		/// but throws in GetRewardNumberList.
		/// </summary>
		public int GetRewardIDList(int index)
		{
			return RewardIDList[index];
		}

		public int RewardIDListLength
		{
			get { return RewardIDList.Count; }
		}

		public int GetRewardNumberList(int index)
		{
			return RewardNumberList[index];
		}

		public int RewardNumberListLength
		{
			get { return RewardNumberList.Count; }
		}

		/// <summary>
		/// The only getter here that returns string, because TaskList is the one string list in the
		/// row.
		/// </summary>
		public string GetTaskList(int index)
		{
			return TaskList[index];
		}

		public int TaskListLength
		{
			get { return TaskList.Count; }
		}

		public int GetUiInfoIdList(int index)
		{
			return UiInfoIdList[index];
		}

		public int UiInfoIdListLength
		{
			get { return UiInfoIdList.Count; }
		}
	}
}
