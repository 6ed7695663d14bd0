using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MergeTouZiType table (002_Lib/Resources/Tables/FB_MergeTouZiType.txt), filled by column name.</summary>
	public class FB_MergeTouZiType
	{
		public int ID;
		public int MoneyConsum;
		public int MoneyNum;
	}
}
