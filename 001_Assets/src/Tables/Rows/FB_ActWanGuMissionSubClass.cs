using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuMissionSubClass table (002_Lib/Resources/Tables/FB_ActWanGuMissionSubClass.txt), filled by column name.</summary>
	public class FB_ActWanGuMissionSubClass
	{
		public int ID;
		public string Name;
		public List<int> MissionIDList = new List<int>();

		public int GetMissionIDList(int index)
		{
			return MissionIDList[index];
		}

		public int MissionIDListLength
		{
			get { return MissionIDList.Count; }
		}
	}
}
