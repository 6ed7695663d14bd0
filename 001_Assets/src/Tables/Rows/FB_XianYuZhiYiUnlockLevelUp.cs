using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XianYuZhiYiUnlockLevelUp table (002_Lib/Resources/Tables/FB_XianYuZhiYiUnlockLevelUp.txt), filled by column name.</summary>
	public class FB_XianYuZhiYiUnlockLevelUp
	{
		public int AttrId;
		public int UnlockItemId;
		public long AttrValue;
		public int UnlockItemNum;
	}
}
