using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingYunMission table (002_Lib/Resources/Tables/FB_XingYunMission.txt), filled by column name.</summary>
	public class FB_XingYunMission
	{
		public int RewardID;
		public string MissionDesc;
		public int MissionTargetNum;
		public int MissionType;
		public int RewardNum;
	}
}
