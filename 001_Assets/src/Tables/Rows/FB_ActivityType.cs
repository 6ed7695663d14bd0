using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityType table (002_Lib/Resources/Tables/FB_ActivityType.txt), filled by column name.</summary>
	public class FB_ActivityType
	{
		public int Id;
		public string Name;
		public List<int> ActiveIDList = new List<int>();

		public int GetActiveIDList(int index)
		{
			return ActiveIDList[index];
		}

		public int ActiveIDListLength
		{
			get { return ActiveIDList.Count; }
		}
	}
}
