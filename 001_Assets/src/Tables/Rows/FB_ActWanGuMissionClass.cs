using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuMissionClass table (002_Lib/Resources/Tables/FB_ActWanGuMissionClass.txt), filled by column name.</summary>
	public class FB_ActWanGuMissionClass
	{
		public int ID;
		public int LimitDay;
		public string Name;
		public List<int> SubClassIDList = new List<int>();

		public int GetSubClassIDList(int index)
		{
			return SubClassIDList[index];
		}

		public int SubClassIDListLength
		{
			get { return SubClassIDList.Count; }
		}
	}
}
