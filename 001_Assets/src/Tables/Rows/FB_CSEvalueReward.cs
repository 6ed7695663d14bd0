using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CSEvalueReward table (002_Lib/Resources/Tables/FB_CSEvalueReward.txt), filled by column name.</summary>
	public class FB_CSEvalueReward
	{
		public List<int> ItemIDList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}
	}
}
