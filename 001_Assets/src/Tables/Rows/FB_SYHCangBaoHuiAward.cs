using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHCangBaoHuiAward table (002_Lib/Resources/Tables/FB_SYHCangBaoHuiAward.txt), filled by column name.</summary>
	public class FB_SYHCangBaoHuiAward
	{
		public int ID;
		public int BounuID;
		public int LayerId;
		public int AwardIndex;
		public int GetIndex;
		public int MaxLevel;
		public int MinLevel;
		public int TargetPoint;
	}
}
