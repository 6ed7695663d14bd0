using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipFuLingAttr table (002_Lib/Resources/Tables/FB_EquipFuLingAttr.txt), filled by column name.</summary>
	public class FB_EquipFuLingAttr
	{
		public int ID;
		public int AttrId;
		public int AttrValue;
		public int Component;
		public int UnlockLevel;
	}
}
