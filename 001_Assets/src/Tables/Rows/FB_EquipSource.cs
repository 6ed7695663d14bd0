using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipSource table (002_Lib/Resources/Tables/FB_EquipSource.txt), filled by column name.</summary>
	public class FB_EquipSource
	{
		public int High;
		public int Low;
	}
}
