using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemStepUpBase table (002_Lib/Resources/Tables/FB_ItemStepUpBase.txt), filled by column name.</summary>
	public class FB_ItemStepUpBase
	{
		public string Name;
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
