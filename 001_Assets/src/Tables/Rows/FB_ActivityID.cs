using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityID table (002_Lib/Resources/Tables/FB_ActivityID.txt), filled by column name.</summary>
	public class FB_ActivityID
	{
		public int Guild_BanQuan;
		public int Guild_Combat;
		public int Guild_Competition;
		public int VIP_Event;
		public int ZHONGQIU_QUARTERFINAL;
	}
}
