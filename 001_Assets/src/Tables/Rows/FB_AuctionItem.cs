using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AuctionItem table (002_Lib/Resources/Tables/FB_AuctionItem.txt), filled by column name.</summary>
	public class FB_AuctionItem
	{
		public int ID;
		public int AuctionClass;
		public int AuctionType;
		public string Name;
	}
}
