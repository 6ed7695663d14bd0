using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenYuRankBase table (002_Lib/Resources/Tables/FB_ShenYuRankBase.txt), filled by column name.</summary>
	public class FB_ShenYuRankBase
	{
		public int ID;
		public string Name;
		public int RankPage;
		public int ShowNum;
		public List<string> TitleList = new List<string>();

		public string GetTitleList(int index)
		{
			return TitleList[index];
		}

		public int TitleListLength
		{
			get { return TitleList.Count; }
		}
	}
}
