using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHFestivalCarnivalReward table (002_Lib/Resources/Tables/FB_SYHFestivalCarnivalReward.txt), filled by column name.</summary>
	public class FB_SYHFestivalCarnivalReward
	{
		public int ActivityId;
		public int DicId;
		public int FuntionOpenID;
		public int LogicId;
		public int MDId;
		public int ShowItemId;
		public int UIID;
		public int AwardCount;
		public int CountLimit;
		public int WorldLimit;
	}
}
