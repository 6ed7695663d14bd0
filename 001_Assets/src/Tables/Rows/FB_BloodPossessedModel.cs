using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodPossessedModel table (002_Lib/Resources/Tables/FB_BloodPossessedModel.txt), filled by column name.</summary>
	public class FB_BloodPossessedModel
	{
		public int CharModelID;
		public int EffectID;
		public List<int> SkillIDList = new List<int>();

		public int GetSkillIDList(int index)
		{
			return SkillIDList[index];
		}

		public int SkillIDListLength
		{
			get { return SkillIDList.Count; }
		}
	}
}
