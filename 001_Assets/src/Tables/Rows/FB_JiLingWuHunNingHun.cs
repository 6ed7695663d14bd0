using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingWuHunNingHun table (002_Lib/Resources/Tables/FB_JiLingWuHunNingHun.txt), filled by column name.</summary>
	public class FB_JiLingWuHunNingHun
	{
		public int AttrId;
		public int AttrValue;
		public int CostType;
		public long CostValue;
		public int DefaultVaule;
		public int RealityCostType;
	}
}
