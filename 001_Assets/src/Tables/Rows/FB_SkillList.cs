using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillList table (002_Lib/Resources/Tables/FB_SkillList.txt), filled by column name.</summary>
	public class FB_SkillList
	{
		public int Id;
		public int PassiveSkillID;
		public string GetPathName;
		public string Introduce;
		public bool IsAddMenPai;
		public string PathItemName;
	}
}
