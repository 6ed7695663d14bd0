using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TreasureHuntShopItem table (002_Lib/Resources/Tables/FB_TreasureHuntShopItem.txt), filled by column name.</summary>
	public class FB_TreasureHuntShopItem
	{
		public int ItemId;
		public int CcurPrice;
		public int Discount;
		public string GiftName;
		public int ItemNum;
		public int LimitItemNum;
		public int MoneyType;
		public int Price;
	}
}
