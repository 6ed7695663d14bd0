using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingAttrPercentLevelUp table (002_Lib/Resources/Tables/FB_JiLingAttrPercentLevelUp.txt), filled by column name.</summary>
	public class FB_JiLingAttrPercentLevelUp
	{
		public int CostItemId;
		public int AddAttrPercent;
		public int CostItemNum;
	}
}
