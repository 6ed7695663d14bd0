using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityAncientSealSearch table (002_Lib/Resources/Tables/FB_ActivityAncientSealSearch.txt), filled by column name.</summary>
	public class FB_ActivityAncientSealSearch
	{
		public int ID;
		public int CcurPrice;
		public int CostNum;
		public string EnterName;
		public int MoneyType;
		public string SprEnterName;
		public int UnlcokMoneyNum;
		public int UnlcokMoneyType;
	}
}
