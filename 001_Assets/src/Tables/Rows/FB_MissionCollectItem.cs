using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionCollectItem table (002_Lib/Resources/Tables/FB_MissionCollectItem.txt), filled by column name.</summary>
	public class FB_MissionCollectItem
	{
		public int GroupPointID;
		public int MonsterID;
		public int RandomPosID;
		public int GroupPointCount;
	}
}
