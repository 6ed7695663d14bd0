using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionLimit table (002_Lib/Resources/Tables/FB_MissionLimit.txt), filled by column name.</summary>
	public class FB_MissionLimit
	{
		public int Id;
		public bool IsLoop;
		public int ItemCount;
		public int ItemNeed;
		public int LowLevel;
		public int PreMission;
	}
}
