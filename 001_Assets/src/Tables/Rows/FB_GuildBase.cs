using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildBase table (002_Lib/Resources/Tables/FB_GuildBase.txt), filled by column name.</summary>
	public class FB_GuildBase
	{
		public int CostMoney;
		public int CostType;
		public int HighUpKeepLimit;
		public int HighUpKeepMoney;
		public int NeedMoney;
		public int UpKeepMoney;
	}
}
