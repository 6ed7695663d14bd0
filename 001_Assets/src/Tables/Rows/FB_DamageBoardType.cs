using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DamageBoardType table (002_Lib/Resources/Tables/FB_DamageBoardType.txt), filled by column name.</summary>
	public class FB_DamageBoardType
	{
		public string GradientBottom;
		public string GradientTop;
		public string OutlineColor;
	}
}
