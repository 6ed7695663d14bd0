using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityPoint table (002_Lib/Resources/Tables/FB_ActivityPoint.txt), filled by column name.</summary>
	public class FB_ActivityPoint
	{
		public int ID;
		public int RewardID;
		public int MinLevel;
		public int RewardCount;
		public int RewardPoint;
	}
}
