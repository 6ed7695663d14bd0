using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetSkill table (002_Lib/Resources/Tables/FB_WarPetSkill.txt), filled by column name.</summary>
	public class FB_WarPetSkill
	{
		public int ID;
		public string Icon;
		public int MaxLevel;
		public string Name;
		public int Quality;
		public int SkillDesc;
		public int Type;
	}
}
