using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenZhiJingBase table (002_Lib/Resources/Tables/FB_ShenZhiJingBase.txt), filled by column name.</summary>
	public class FB_ShenZhiJingBase
	{
		public int ID;
		public string Icon;
		public int MaxLevel;
		public string Name;
		public int Position;
	}
}
