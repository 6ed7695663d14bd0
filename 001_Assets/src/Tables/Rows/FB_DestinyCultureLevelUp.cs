using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinyCultureLevelUp table (002_Lib/Resources/Tables/FB_DestinyCultureLevelUp.txt), filled by column name.</summary>
	public class FB_DestinyCultureLevelUp
	{
		public int CostItemId;
		public int PassiveSkillId;
		public int CostItemCount;
		public int LimitTemperCount;
	}
}
