using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XianYuZhiYiBase table (002_Lib/Resources/Tables/FB_XianYuZhiYiBase.txt), filled by column name.</summary>
	public class FB_XianYuZhiYiBase
	{
		public int ID;
		public int DescId;
		public int ModelId;
		public int UnLockModelId;
		public string IconName;
		public string Name;
		public int Quality;
	}
}
