using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingDestinyAddAttr table (002_Lib/Resources/Tables/FB_JiLingDestinyAddAttr.txt), filled by column name.</summary>
	public class FB_JiLingDestinyAddAttr
	{
		public int Id;
		public string Name;
		public int UnlockingLevel;
	}
}
