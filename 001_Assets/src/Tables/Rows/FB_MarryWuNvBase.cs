using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryWuNvBase table (002_Lib/Resources/Tables/FB_MarryWuNvBase.txt), filled by column name.</summary>
	public class FB_MarryWuNvBase
	{
		public int ID;
		public int MoneyNum;
		public int Num;
		public int Value;
	}
}
