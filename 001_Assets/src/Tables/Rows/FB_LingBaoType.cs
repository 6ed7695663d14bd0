using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingBaoType table (002_Lib/Resources/Tables/FB_LingBaoType.txt), filled by column name.</summary>
	public class FB_LingBaoType
	{
		public int Id;
		public string BgSpriteName;
		public string Name;
	}
}
