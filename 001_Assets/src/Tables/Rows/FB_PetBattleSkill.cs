using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PetBattleSkill table (002_Lib/Resources/Tables/FB_PetBattleSkill.txt), filled by column name.</summary>
	public class FB_PetBattleSkill
	{
		public int Id;
		public int ItemId;
		public int PassiveSkillId;
		public int ItemCount;
	}
}
