using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityChickenGift table (002_Lib/Resources/Tables/FB_ActivityChickenGift.txt), filled by column name.</summary>
	public class FB_ActivityChickenGift
	{
		public int ID;
		public int BonusIndex;
		public int Score;
	}
}
