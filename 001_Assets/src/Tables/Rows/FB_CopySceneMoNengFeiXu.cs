using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneMoNengFeiXu table (002_Lib/Resources/Tables/FB_CopySceneMoNengFeiXu.txt), filled by column name.</summary>
	public class FB_CopySceneMoNengFeiXu
	{
		public int LevelLimit;
		public int PassIndex;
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
