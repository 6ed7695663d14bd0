using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShopType table (002_Lib/Resources/Tables/FB_ShopType.txt), filled by column name.</summary>
	public class FB_ShopType
	{
		public int ID;
		public bool IsBinding;
		public string Name;
	}
}
