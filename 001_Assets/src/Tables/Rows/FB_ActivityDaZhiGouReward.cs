using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityDaZhiGouReward table (002_Lib/Resources/Tables/FB_ActivityDaZhiGouReward.txt), filled by column name.</summary>
	public class FB_ActivityDaZhiGouReward
	{
		public int Id;
		public int ShowId;
		public int TriggerId;
		public int MDIndex;
	}
}
