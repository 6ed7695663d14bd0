using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryActivityMissionReward table (002_Lib/Resources/Tables/FB_MarryActivityMissionReward.txt), filled by column name.</summary>
	public class FB_MarryActivityMissionReward
	{
		public int ID;
		public int DicId;
		public int ActivityType;
		public int BonusIndex;
		public int RewardType;
		public int ScoreLimit;
	}
}
