using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetSkillLimit table (002_Lib/Resources/Tables/FB_WarPetSkillLimit.txt), filled by column name.</summary>
	public class FB_WarPetSkillLimit
	{
		public int LimitLevel;
	}
}
