using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenShouSkill table (002_Lib/Resources/Tables/FB_ShenShouSkill.txt), filled by column name.</summary>
	public class FB_ShenShouSkill
	{
		public int PassiveSkillId;
		public int SkillDescId;
		public int Level;
	}
}
