using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemGiftBase table (002_Lib/Resources/Tables/FB_ItemGiftBase.txt), filled by column name.</summary>
	public class FB_ItemGiftBase
	{
		public int Id;
	}
}
