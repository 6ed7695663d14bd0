using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the YueKa table (002_Lib/Resources/Tables/FB_YueKa.txt), filled by column name.</summary>
	public class FB_YueKa
	{
		public int ID;
		public int StrId;
		public int MoneyNum;
		public int MoneyType;
		public string Name;
	}
}
