using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShopClass table (002_Lib/Resources/Tables/FB_ShopClass.txt), filled by column name.</summary>
	public class FB_ShopClass
	{
		public List<int> TypeIDList = new List<int>();

		public int GetTypeIDList(int index)
		{
			return TypeIDList[index];
		}

		public int TypeIDListLength
		{
			get { return TypeIDList.Count; }
		}
	}
}
