using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarSoulSkill table (002_Lib/Resources/Tables/FB_StarSoulSkill.txt), filled by column name.</summary>
	public class FB_StarSoulSkill
	{
		public int InvalidPassiveSkillId;
		public int PassiveSkillId;
		public int ReplacePassiveSkillId;
		public int SkillLevel;
		public int UnLockLevel;
	}
}
