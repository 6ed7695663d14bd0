/*
 * Holds survey settings of four integers plus end-reward id and amount lists, each wrapped by an
 * index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RewardSurveyConfig table (002_Lib/Resources/Tables/FB_RewardSurveyConfig.txt), filled by column name.</summary>
	public class FB_RewardSurveyConfig
	{
		public int AnswerStartID;
		public int Money;
		public int Price;
		public int TitleNum;
		/// <summary>
		/// The two reward lists start empty and can hold different numbers of entries.
		/// </summary>
		public List<int> EndRewardIDList = new List<int>();
		public List<int> EndRewardNumList = new List<int>();

		public int GetEndRewardIDList(int index)
		{
			return EndRewardIDList[index];
		}

		public int EndRewardIDListLength
		{
			get { return EndRewardIDList.Count; }
		}

		/// <summary>
		/// With three amounts stored, indices 0 to 2 are valid and 3 throws.
		/// </summary>
		public int GetEndRewardNumList(int index)
		{
			return EndRewardNumList[index];
		}

		public int EndRewardNumListLength
		{
			get { return EndRewardNumList.Count; }
		}
	}
}
