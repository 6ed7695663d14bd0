using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingEquipSlot table (002_Lib/Resources/Tables/FB_HuanJingEquipSlot.txt), filled by column name.</summary>
	public class FB_HuanJingEquipSlot
	{
		public int CostItemId;
		public int HuanJingBaseId;
		public int CostItemCount;
		public int Slot;
	}
}
