using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardXunBaoBase table (002_Lib/Resources/Tables/FB_CardXunBaoBase.txt), filled by column name.</summary>
	public class FB_CardXunBaoBase
	{
		public int NeedItemId;
		public int ShopItemId;
	}
}
