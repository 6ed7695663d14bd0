using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangJiBanSkill table (002_Lib/Resources/Tables/FB_HunJiangJiBanSkill.txt), filled by column name.</summary>
	public class FB_HunJiangJiBanSkill
	{
		public int PassiveSkillID;
	}
}
