using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingTreeBase table (002_Lib/Resources/Tables/FB_JiLingTreeBase.txt), filled by column name.</summary>
	public class FB_JiLingTreeBase
	{
		public bool IsOpen;
	}
}
