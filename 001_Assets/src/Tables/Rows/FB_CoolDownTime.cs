using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CoolDownTime table (002_Lib/Resources/Tables/FB_CoolDownTime.txt), filled by column name.</summary>
	public class FB_CoolDownTime
	{
		public int CDTime;
	}
}
