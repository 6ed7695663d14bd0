using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianYuShengHuiBase table (002_Lib/Resources/Tables/FB_SYHXianYuShengHuiBase.txt), filled by column name.</summary>
	public class FB_SYHXianYuShengHuiBase
	{
		public int DicId;
		public int EndId;
		public int StartId;
		public int StartWordLevelMd;
	}
}
