using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShouHuangXiSkill table (002_Lib/Resources/Tables/FB_ShouHuangXiSkill.txt), filled by column name.</summary>
	public class FB_ShouHuangXiSkill
	{
		public int PassiveSkillId;
		public int UnlockParam;
		public int UnlockType;
	}
}
