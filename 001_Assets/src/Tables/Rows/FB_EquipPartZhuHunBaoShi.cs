using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipPartZhuHunBaoShi table (002_Lib/Resources/Tables/FB_EquipPartZhuHunBaoShi.txt), filled by column name.</summary>
	public class FB_EquipPartZhuHunBaoShi
	{
		public int ItemId;
		public int ItemCount;
		public int StarNeed;
	}
}
