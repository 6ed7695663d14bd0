using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StrengthenSubClass table (002_Lib/Resources/Tables/FB_StrengthenSubClass.txt), filled by column name.</summary>
	public class FB_StrengthenSubClass
	{
		public int ID;
		public int FlagID;
		public int RewardID;
		public string Name;
		public int RewardCount;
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
