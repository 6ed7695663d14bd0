using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipSlotAttr table (002_Lib/Resources/Tables/FB_EquipSlotAttr.txt), filled by column name.</summary>
	public class FB_EquipSlotAttr
	{
		public int Rate;
	}
}
