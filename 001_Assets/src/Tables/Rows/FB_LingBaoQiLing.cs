using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingBaoQiLing table (002_Lib/Resources/Tables/FB_LingBaoQiLing.txt), filled by column name.</summary>
	public class FB_LingBaoQiLing
	{
		public int ItemId;
		public int DefaultAttrValue;
		public int ItemCount;
	}
}
