using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BossInvest table (002_Lib/Resources/Tables/FB_BossInvest.txt), filled by column name.</summary>
	public class FB_BossInvest
	{
		public int ID;
		public int AchievementBaseId;
		public int StrId;
		public int ExtraReward;
		public int MoneyNum;
		public int MoneyType;
	}
}
