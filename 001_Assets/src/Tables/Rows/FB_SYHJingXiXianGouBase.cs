using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHJingXiXianGouBase table (002_Lib/Resources/Tables/FB_SYHJingXiXianGouBase.txt), filled by column name.</summary>
	public class FB_SYHJingXiXianGouBase
	{
		public int FlagId;
	}
}
