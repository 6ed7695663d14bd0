using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JuBaoPenTreasure table (002_Lib/Resources/Tables/FB_JuBaoPenTreasure.txt), filled by column name.</summary>
	public class FB_JuBaoPenTreasure
	{
		public int Cost;
		public int Recharge;
		public List<int> TimesList = new List<int>();

		public int GetTimesList(int index)
		{
			return TimesList[index];
		}

		public int TimesListLength
		{
			get { return TimesList.Count; }
		}
	}
}
