using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PropertyIntro table (002_Lib/Resources/Tables/FB_PropertyIntro.txt), filled by column name.</summary>
	public class FB_PropertyIntro
	{
		public int ID;
		public int Type;
	}
}
