using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RankBonus table (002_Lib/Resources/Tables/FB_RankBonus.txt), filled by column name.</summary>
	public class FB_RankBonus
	{
		public List<int> RankList = new List<int>();

		public int GetRankList(int index)
		{
			return RankList[index];
		}

		public int RankListLength
		{
			get { return RankList.Count; }
		}
	}
}
