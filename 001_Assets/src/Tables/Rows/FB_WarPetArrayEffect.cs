using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetArrayEffect table (002_Lib/Resources/Tables/FB_WarPetArrayEffect.txt), filled by column name.</summary>
	public class FB_WarPetArrayEffect
	{
		public List<int> PassiveSkillList = new List<int>();

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}
	}
}
