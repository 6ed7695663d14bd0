using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RechargeAndConsumeBase table (002_Lib/Resources/Tables/FB_RechargeAndConsumeBase.txt), filled by column name.</summary>
	public class FB_RechargeAndConsumeBase
	{
		public int ID;
		public int RewardMD;
	}
}
