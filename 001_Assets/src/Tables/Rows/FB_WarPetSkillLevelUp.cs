using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetSkillLevelUp table (002_Lib/Resources/Tables/FB_WarPetSkillLevelUp.txt), filled by column name.</summary>
	public class FB_WarPetSkillLevelUp
	{
		public int CostItemId;
		public int CostItemNum;
		public List<int> DescParamList = new List<int>();

		public int GetDescParamList(int index)
		{
			return DescParamList[index];
		}

		public int DescParamListLength
		{
			get { return DescParamList.Count; }
		}
	}
}
