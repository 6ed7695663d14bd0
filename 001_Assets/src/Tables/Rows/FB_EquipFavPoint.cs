using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipFavPoint table (002_Lib/Resources/Tables/FB_EquipFavPoint.txt), filled by column name.</summary>
	public class FB_EquipFavPoint
	{
		public int Id;
		public bool Lock;
	}
}
