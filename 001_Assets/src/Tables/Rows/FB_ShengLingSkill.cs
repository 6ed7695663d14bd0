using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShengLingSkill table (002_Lib/Resources/Tables/FB_ShengLingSkill.txt), filled by column name.</summary>
	public class FB_ShengLingSkill
	{
		public int PassiveSkillId;
		public string LevelUpDesc;
		public string LockDesc;
		public int SkillLevel;
	}
}
