using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityChickenMission table (002_Lib/Resources/Tables/FB_ActivityChickenMission.txt), filled by column name.</summary>
	public class FB_ActivityChickenMission
	{
		public int DicId;
		public int ItemId;
		public int ItemNum;
		public int LimitTimes;
		public string TaskName;
	}
}
