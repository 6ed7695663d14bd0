using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShopItem table (002_Lib/Resources/Tables/FB_ShopItem.txt), filled by column name.</summary>
	public class FB_ShopItem
	{
		public int ID;
		public int ItemID;
		public int BuyLimitOnce;
		public int Discount;
		public int GoldType;
		public string ItemDesc;
		public int LimitValue;
		public int PayGold;
		public int RefType;
		public int VipLvlBuyable;
	}
}
