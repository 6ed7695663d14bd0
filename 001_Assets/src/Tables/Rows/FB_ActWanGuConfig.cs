using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuConfig table (002_Lib/Resources/Tables/FB_ActWanGuConfig.txt), filled by column name.</summary>
	public class FB_ActWanGuConfig
	{
		public int BaoXiangId;
		public int DesID;
		public int NameID;
		public int PropLevelCostItemId;
		public int PropRewardMaxId;
		public int PropCostNum;
		public int PropUnlockCost;
		public string SprTitle;
	}
}
