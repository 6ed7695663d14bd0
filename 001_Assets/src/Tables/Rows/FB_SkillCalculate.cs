using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillCalculate table (002_Lib/Resources/Tables/FB_SkillCalculate.txt), filled by column name.</summary>
	public class FB_SkillCalculate
	{
		public int BaseValue;
		public int SkillLevelValue;
		public int TheurgyLevelValue;
	}
}
