using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AncientSealShopItem table (002_Lib/Resources/Tables/FB_AncientSealShopItem.txt), filled by column name.</summary>
	public class FB_AncientSealShopItem
	{
		public int ID;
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
