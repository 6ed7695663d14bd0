using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionLootItem table (002_Lib/Resources/Tables/FB_MissionLootItem.txt), filled by column name.</summary>
	public class FB_MissionLootItem
	{
		public int ItemDataID;
		public int NpcDateID;
		public int ItemCount;
		public int TYPE;
	}
}
