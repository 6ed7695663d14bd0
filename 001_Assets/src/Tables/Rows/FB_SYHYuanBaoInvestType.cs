using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHYuanBaoInvestType table (002_Lib/Resources/Tables/FB_SYHYuanBaoInvestType.txt), filled by column name.</summary>
	public class FB_SYHYuanBaoInvestType
	{
		public int ID;
		public int MoneyConsum;
		public int MoneyNum;
		public int Type;
	}
}
