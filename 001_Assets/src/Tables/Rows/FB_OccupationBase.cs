using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OccupationBase table (002_Lib/Resources/Tables/FB_OccupationBase.txt), filled by column name.</summary>
	public class FB_OccupationBase
	{
		public int RoleBaseId;
		public int StarSoulSkillId;
		public int DefaultModel;
		public int DefaultWeapon;
		public int FemaleModel;
		public float HghtAdjstNmbrd;
		public List<int> SkillList = new List<int>();

		public int GetSkillList(int index)
		{
			return SkillList[index];
		}

		public int SkillListLength
		{
			get { return SkillList.Count; }
		}
	}
}
