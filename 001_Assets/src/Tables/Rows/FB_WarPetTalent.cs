using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetTalent table (002_Lib/Resources/Tables/FB_WarPetTalent.txt), filled by column name.</summary>
	public class FB_WarPetTalent
	{
		public int ID;
		public int CostItemId;
		public string Icon;
		public string Name;
		public int SkillDesc;
	}
}
