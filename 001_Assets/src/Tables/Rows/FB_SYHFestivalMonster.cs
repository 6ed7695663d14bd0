using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHFestivalMonster table (002_Lib/Resources/Tables/FB_SYHFestivalMonster.txt), filled by column name.</summary>
	public class FB_SYHFestivalMonster
	{
		public float ActivityTime;
	}
}
