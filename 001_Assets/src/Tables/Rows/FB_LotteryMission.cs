using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LotteryMission table (002_Lib/Resources/Tables/FB_LotteryMission.txt), filled by column name.</summary>
	public class FB_LotteryMission
	{
		public int Type;
	}
}
