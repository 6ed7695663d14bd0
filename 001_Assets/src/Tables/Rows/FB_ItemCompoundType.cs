using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemCompoundType table (002_Lib/Resources/Tables/FB_ItemCompoundType.txt), filled by column name.</summary>
	public class FB_ItemCompoundType
	{
		public int ID;
		public int FirstPage;
		public int MenPai;
		public string Name;
		public int Page;
		public int SecondPage;
		public List<int> CompoundIDList = new List<int>();

		public int GetCompoundIDList(int index)
		{
			return CompoundIDList[index];
		}

		public int CompoundIDListLength
		{
			get { return CompoundIDList.Count; }
		}
	}
}
