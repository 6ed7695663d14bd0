using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiYiBase table (002_Lib/Resources/Tables/FB_JiYiBase.txt), filled by column name.</summary>
	public class FB_JiYiBase
	{
		public int LimitFinger;
	}
}
