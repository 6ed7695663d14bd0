using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RankType table (002_Lib/Resources/Tables/FB_RankType.txt), filled by column name.</summary>
	public class FB_RankType
	{
		public int ID;
		public string Name;
		public List<int> RankIDList = new List<int>();

		public int GetRankIDList(int index)
		{
			return RankIDList[index];
		}

		public int RankIDListLength
		{
			get { return RankIDList.Count; }
		}
	}
}
