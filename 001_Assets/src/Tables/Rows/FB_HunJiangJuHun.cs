using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangJuHun table (002_Lib/Resources/Tables/FB_HunJiangJuHun.txt), filled by column name.</summary>
	public class FB_HunJiangJuHun
	{
		public int ID;
		public int ItemId;
		public int ShopItemId;
		public int UnitId;
		public int GetItemNum;
		public int ItemCount;
	}
}
