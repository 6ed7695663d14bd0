using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TitleClass table (002_Lib/Resources/Tables/FB_TitleClass.txt), filled by column name.</summary>
	public class FB_TitleClass
	{
		public string Name;
		public int TitleNum;
		public List<int> TitleIDList = new List<int>();

		public int GetTitleIDList(int index)
		{
			return TitleIDList[index];
		}

		public int TitleIDListLength
		{
			get { return TitleIDList.Count; }
		}
	}
}
