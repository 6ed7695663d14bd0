using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MergeTouZi table (002_Lib/Resources/Tables/FB_MergeTouZi.txt), filled by column name.</summary>
	public class FB_MergeTouZi
	{
		public int ID;
		public int StrId;
		public int MoneyNum;
		public string Name;
		public int RewardDay;
	}
}
