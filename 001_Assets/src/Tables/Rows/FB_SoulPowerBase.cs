using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SoulPowerBase table (002_Lib/Resources/Tables/FB_SoulPowerBase.txt), filled by column name.</summary>
	public class FB_SoulPowerBase
	{
		public int Id;
		public int UnlockItemId;
		public int UnlockParam;
	}
}
