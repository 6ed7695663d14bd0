/*
 * Holds one role row: integer ids and types, a bool, a float radius and a name, plus a skill-id
 * list read by index or count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RoleBaseAttr table (002_Lib/Resources/Tables/FB_RoleBaseAttr.txt), filled by column name.</summary>
	public class FB_RoleBaseAttr
	{
		public int Id;
		public int CharModelID;
		public int DialogID;
		public int AttackType;
		public bool CanAttackFly;
		public int Level;
		/// <summary>
		/// The only float field in the row; the other numbers are ints.
		/// </summary>
		public float LogicRadius;
		public int MaxAP;
		public string Name;
		public int NpcType;
		public int ScenePoint;
		public int Sex;
		public int ShowNameBoard;
		public int WorldBossType;
		public List<int> SkillIdList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or at least SkillIdListLength.
		/// </summary>
		public int GetSkillIdList(int index)
		{
			return SkillIdList[index];
		}

		public int SkillIdListLength
		{
			get { return SkillIdList.Count; }
		}
	}
}
