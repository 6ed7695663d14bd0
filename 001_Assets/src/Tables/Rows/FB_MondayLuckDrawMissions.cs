using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MondayLuckDrawMissions table (002_Lib/Resources/Tables/FB_MondayLuckDrawMissions.txt), filled by column name.</summary>
	public class FB_MondayLuckDrawMissions
	{
		public int ID;
		public int FunctionId;
		public int StrId;
		public int UIInfoId;
		public int Param;
		public int RewardCount;
		public int TypeParam;
	}
}
