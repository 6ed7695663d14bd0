using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GoldenBadgeBase table (002_Lib/Resources/Tables/FB_GoldenBadgeBase.txt), filled by column name.</summary>
	public class FB_GoldenBadgeBase
	{
		public int Id;
		public string Name;
	}
}
