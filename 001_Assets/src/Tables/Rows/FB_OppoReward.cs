using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OppoReward table (002_Lib/Resources/Tables/FB_OppoReward.txt), filled by column name.</summary>
	public class FB_OppoReward
	{
		public int PacketId;
	}
}
