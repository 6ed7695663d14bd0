using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityAncientSealProessReward table (002_Lib/Resources/Tables/FB_ActivityAncientSealProessReward.txt), filled by column name.</summary>
	public class FB_ActivityAncientSealProessReward
	{
		public int ID;
		public int BonusIndex;
		public float ScoreLimit;
		public int ShowLimit;
	}
}
