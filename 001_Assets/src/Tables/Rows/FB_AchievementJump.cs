using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AchievementJump table (002_Lib/Resources/Tables/FB_AchievementJump.txt), filled by column name.</summary>
	public class FB_AchievementJump
	{
		public int GetPathBaseId;
	}
}
