using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionUseItem table (002_Lib/Resources/Tables/FB_MissionUseItem.txt), filled by column name.</summary>
	public class FB_MissionUseItem
	{
		public int ItemID;
	}
}
