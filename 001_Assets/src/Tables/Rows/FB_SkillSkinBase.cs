using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillSkinBase table (002_Lib/Resources/Tables/FB_SkillSkinBase.txt), filled by column name.</summary>
	public class FB_SkillSkinBase
	{
		public int MaxAP;
	}
}
