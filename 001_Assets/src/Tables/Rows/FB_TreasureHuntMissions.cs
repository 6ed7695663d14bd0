using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TreasureHuntMissions table (002_Lib/Resources/Tables/FB_TreasureHuntMissions.txt), filled by column name.</summary>
	public class FB_TreasureHuntMissions
	{
		public int StrId;
		public int UIInfoId;
		public int LogicType;
		public string Name;
		public int RewardCount;
		public int RewardItem;
	}
}
