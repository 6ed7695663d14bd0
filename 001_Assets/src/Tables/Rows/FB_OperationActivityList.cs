using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OperationActivityList table (002_Lib/Resources/Tables/FB_OperationActivityList.txt), filled by column name.</summary>
	public class FB_OperationActivityList
	{
		public int ID;
		public int GiftType;
		public string Name;
		public int OpenLevel;
		public int RewardTime;
	}
}
