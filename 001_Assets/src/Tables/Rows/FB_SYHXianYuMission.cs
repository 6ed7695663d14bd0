using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianYuMission table (002_Lib/Resources/Tables/FB_SYHXianYuMission.txt), filled by column name.</summary>
	public class FB_SYHXianYuMission
	{
		public int ID;
		public int ActivityId;
		public int DicId;
		public int FuntionOpenID;
		public int MDId;
		public int ShowItemId;
		public int UIID;
		public string ActivityName;
		public int CountLimit;
	}
}
