using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AuctionType table (002_Lib/Resources/Tables/FB_AuctionType.txt), filled by column name.</summary>
	public class FB_AuctionType
	{
		public int ID;
		public int Component;
		public int Menpai;
		public string Name;
		public List<int> OrderList = new List<int>();

		public int GetOrderList(int index)
		{
			return OrderList[index];
		}

		public int OrderListLength
		{
			get { return OrderList.Count; }
		}
	}
}
