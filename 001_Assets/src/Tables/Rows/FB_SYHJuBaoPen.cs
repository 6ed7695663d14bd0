using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHJuBaoPen table (002_Lib/Resources/Tables/FB_SYHJuBaoPen.txt), filled by column name.</summary>
	public class FB_SYHJuBaoPen
	{
		public int RMBId;
	}
}
