using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MondayLuckDrawItem table (002_Lib/Resources/Tables/FB_MondayLuckDrawItem.txt), filled by column name.</summary>
	public class FB_MondayLuckDrawItem
	{
		public int ID;
		public int MDId;
		public int ShowNewMDId;
		public int CountLimit;
		public int ItemCount;
		public int RewardType;
		public int UnlockLevel;
	}
}
