using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AuctionClass table (002_Lib/Resources/Tables/FB_AuctionClass.txt), filled by column name.</summary>
	public class FB_AuctionClass
	{
		public int ID;
		public string Name;
		public List<int> TypeList = new List<int>();

		public int GetTypeList(int index)
		{
			return TypeList[index];
		}

		public int TypeListLength
		{
			get { return TypeList.Count; }
		}
	}
}
