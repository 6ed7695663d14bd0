using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WitCompete table (002_Lib/Resources/Tables/FB_WitCompete.txt), filled by column name.</summary>
	public class FB_WitCompete
	{
		public int Coefficient;
		public int CorrectANswer;
		public int Money;
		public int QuestionDic;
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
