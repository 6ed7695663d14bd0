using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BossInvestType table (002_Lib/Resources/Tables/FB_BossInvestType.txt), filled by column name.</summary>
	public class FB_BossInvestType
	{
		public int MoneyConsum;
	}
}
