using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarWishItem table (002_Lib/Resources/Tables/FB_StarWishItem.txt), filled by column name.</summary>
	public class FB_StarWishItem
	{
		public int ItemId;
		public int MDId;
		public int CountLimit;
		public int ItemCount;
		public int ParamSec;
		public int RewardType;
		public int WorldMax;
		public int WorldMin;
	}
}
