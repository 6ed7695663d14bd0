using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinySkill table (002_Lib/Resources/Tables/FB_DestinySkill.txt), filled by column name.</summary>
	public class FB_DestinySkill
	{
		public int ID;
		public int PassiveSkillId;
		public int UnLockLevel;
	}
}
