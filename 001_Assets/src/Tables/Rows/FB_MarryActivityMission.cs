using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryActivityMission table (002_Lib/Resources/Tables/FB_MarryActivityMission.txt), filled by column name.</summary>
	public class FB_MarryActivityMission
	{
		public int DicId;
		public int ParmID;
		public int ShowItemId;
		public int SortId;
		public int LimitTimes;
		public int Score;
		public int Type;
	}
}
