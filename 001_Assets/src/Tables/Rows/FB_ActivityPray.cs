using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityPray table (002_Lib/Resources/Tables/FB_ActivityPray.txt), filled by column name.</summary>
	public class FB_ActivityPray
	{
		public int TriggerId;
		public int ButtonMany;
		public int ButtonOnce;
		public int CostItem;
		public int PrayManyTime;
		public int PrayPrice;
		public int PrayScore;
		public int ProbailityDisplay;
		public int ShowItem;
		public int WorldLvMax;
		public int WorldLvMin;
	}
}
