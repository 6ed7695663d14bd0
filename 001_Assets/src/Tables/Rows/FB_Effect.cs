using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Effect table (002_Lib/Resources/Tables/FB_Effect.txt), filled by column name.</summary>
	public class FB_Effect
	{
		public int DelayTime;
		public int Duration;
		public string Path;
	}
}
