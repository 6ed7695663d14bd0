using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ZhongShenDian table (002_Lib/Resources/Tables/FB_ZhongShenDian.txt), filled by column name.</summary>
	public class FB_ZhongShenDian
	{
		public int ID;
		public string EffectName;
		public string Icon;
	}
}
