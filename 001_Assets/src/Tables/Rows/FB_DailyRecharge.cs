using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DailyRecharge table (002_Lib/Resources/Tables/FB_DailyRecharge.txt), filled by column name.</summary>
	public class FB_DailyRecharge
	{
		public int ID;
		public int ScoreLimit;
		public int Type;
	}
}
