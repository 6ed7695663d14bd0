using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LuckyRollMission table (002_Lib/Resources/Tables/FB_LuckyRollMission.txt), filled by column name.</summary>
	public class FB_LuckyRollMission
	{
		public int ID;
		public int ScoreLimit;
	}
}
