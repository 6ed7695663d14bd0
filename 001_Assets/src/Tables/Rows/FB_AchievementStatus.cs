using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AchievementStatus table (002_Lib/Resources/Tables/FB_AchievementStatus.txt), filled by column name.</summary>
	public class FB_AchievementStatus
	{
		public int Complete;
		public int GetReward;
	}
}
