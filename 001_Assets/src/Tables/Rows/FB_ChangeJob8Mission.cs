using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeJob8Mission table (002_Lib/Resources/Tables/FB_ChangeJob8Mission.txt), filled by column name.</summary>
	public class FB_ChangeJob8Mission
	{
		public int MissionId;
		public int RewardId;
		public int MissionDesc;
		public int MissionTargetNum;
		public int RewardNum;
	}
}
