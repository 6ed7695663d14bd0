using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingHunTeZhiPassiveSkill table (002_Lib/Resources/Tables/FB_XingHunTeZhiPassiveSkill.txt), filled by column name.</summary>
	public class FB_XingHunTeZhiPassiveSkill
	{
		public int PassiveSkillId;
		public int UnLockLevel;
	}
}
