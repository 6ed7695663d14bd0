using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipPartZhuHun table (002_Lib/Resources/Tables/FB_EquipPartZhuHun.txt), filled by column name.</summary>
	public class FB_EquipPartZhuHun
	{
		public int AttrId;
		public int ItemId;
		public int AttrValue;
		public bool IsStep;
		public int ItemCount;
		public int StarNeed;
	}
}
