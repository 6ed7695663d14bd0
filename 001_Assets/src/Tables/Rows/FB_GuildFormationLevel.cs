using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildFormationLevel table (002_Lib/Resources/Tables/FB_GuildFormationLevel.txt), filled by column name.</summary>
	public class FB_GuildFormationLevel
	{
		public int CostMoney;
		public int LevelExp;
		public int UpgradeExp;
		public int UpgradeTime;
	}
}
