/*
 * Holds a model id and an effect id, a position split into PosX, PosY and PosZ, and two lists read
 * by index through Get methods and sized by Length properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillDemonstration table (002_Lib/Resources/Tables/FB_SkillDemonstration.txt), filled by column name.</summary>
	public class FB_SkillDemonstration
	{
		public int CharModelId;
		public int EffectId;
		public float PosX;
		public float PosY;
		public float PosZ;
		public List<int> PassiveSkillList = new List<int>();
		/// <summary>
		/// Holds strings while PassiveSkillList holds ints, so GetSkillList returns a string.
		/// </summary>
		public List<string> SkillList = new List<string>();

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}

		public string GetSkillList(int index)
		{
			return SkillList[index];
		}

		public int SkillListLength
		{
			get { return SkillList.Count; }
		}
	}
}
