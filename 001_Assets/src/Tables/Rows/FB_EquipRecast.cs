using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipRecast table (002_Lib/Resources/Tables/FB_EquipRecast.txt), filled by column name.</summary>
	public class FB_EquipRecast
	{
		public int HighItemId;
		public int LowItemId;
		public int MustItemId;
		public int GoldNum;
		public int HighItemNum;
		public int LowItemNum;
		public int MustItemNum;
	}
}
