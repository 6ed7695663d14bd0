/*
 * Holds one survey row of integer ids and counts plus two integer lists. Each list is read by
 * index or by count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RewardSurvey table (002_Lib/Resources/Tables/FB_RewardSurvey.txt), filled by column name.</summary>
	public class FB_RewardSurvey
	{
		public int ID;
		public int TitleID;
		public int InputNum;
		public int OperationNum;
		public int SelNum;
		public int SkipTitle;
		/// <summary>
		/// The answer list and the length list are not tied together, so their counts can differ.
		/// </summary>
		public List<int> AnswerIDList = new List<int>();
		public List<int> InputLengthList = new List<int>();

		public int GetAnswerIDList(int index)
		{
			return AnswerIDList[index];
		}

		public int AnswerIDListLength
		{
			get { return AnswerIDList.Count; }
		}

		/// <summary>
		/// Indexes the list directly and throws when index reaches InputLengthListLength.
		/// </summary>
		public int GetInputLengthList(int index)
		{
			return InputLengthList[index];
		}

		public int InputLengthListLength
		{
			get { return InputLengthList.Count; }
		}
	}
}
