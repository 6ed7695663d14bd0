using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipFusionBase table (002_Lib/Resources/Tables/FB_EquipFusionBase.txt), filled by column name.</summary>
	public class FB_EquipFusionBase
	{
		public int ID;
		public string Name;
		public int Unlock;
		public string UnlockTip;
	}
}
