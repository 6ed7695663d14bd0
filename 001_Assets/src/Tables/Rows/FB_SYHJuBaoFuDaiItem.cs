using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHJuBaoFuDaiItem table (002_Lib/Resources/Tables/FB_SYHJuBaoFuDaiItem.txt), filled by column name.</summary>
	public class FB_SYHJuBaoFuDaiItem
	{
		public int ID;
		public int ItemRate;
		public int Type;
	}
}
