using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityQuestionBase table (002_Lib/Resources/Tables/FB_ActivityQuestionBase.txt), filled by column name.</summary>
	public class FB_ActivityQuestionBase
	{
		public List<int> AnswerList = new List<int>();

		public int GetAnswerList(int index)
		{
			return AnswerList[index];
		}

		public int AnswerListLength
		{
			get { return AnswerList.Count; }
		}
	}
}
