using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LuckyRollDailyMissions table (002_Lib/Resources/Tables/FB_LuckyRollDailyMissions.txt), filled by column name.</summary>
	public class FB_LuckyRollDailyMissions
	{
		public int ID;
		public int FunctionId;
		public int StrId;
		public int UIInfoId;
		public int LogicType;
		public int Param;
		public int RewardCount;
		public int RewardItem;
		public int TypeParam;
	}
}
