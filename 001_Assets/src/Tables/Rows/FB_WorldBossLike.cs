using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WorldBossLike table (002_Lib/Resources/Tables/FB_WorldBossLike.txt), filled by column name.</summary>
	public class FB_WorldBossLike
	{
		public int CountDownSeconds;
	}
}
