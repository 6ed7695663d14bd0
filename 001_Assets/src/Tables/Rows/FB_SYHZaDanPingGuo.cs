using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHZaDanPingGuo table (002_Lib/Resources/Tables/FB_SYHZaDanPingGuo.txt), filled by column name.</summary>
	public class FB_SYHZaDanPingGuo
	{
		public int Group;
		public int RewardShow;
		public int ShowRate;
		public int Type;
		public int WorldLvMax;
		public int WorldLvMin;
	}
}
