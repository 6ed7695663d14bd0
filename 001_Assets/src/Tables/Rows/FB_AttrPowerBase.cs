using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AttrPowerBase table (002_Lib/Resources/Tables/FB_AttrPowerBase.txt), filled by column name.</summary>
	public class FB_AttrPowerBase
	{
		public int Ratio;
	}
}
