using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PeiShiCompoundType table (002_Lib/Resources/Tables/FB_PeiShiCompoundType.txt), filled by column name.</summary>
	public class FB_PeiShiCompoundType
	{
		public int ID;
		public int FirstTab;
		public string Name;
		public int Page;
		public int SecondTab;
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
