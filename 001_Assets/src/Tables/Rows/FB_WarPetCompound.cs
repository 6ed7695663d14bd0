using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetCompound table (002_Lib/Resources/Tables/FB_WarPetCompound.txt), filled by column name.</summary>
	public class FB_WarPetCompound
	{
		public int SkillSubTabStrId;
		public int SkillTabTipStrId;
		public int TianFuSubTabStrId;
		public int TianFuTabTipStrId;
		public string Name;
	}
}
