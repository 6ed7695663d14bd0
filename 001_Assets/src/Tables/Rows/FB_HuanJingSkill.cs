/*
 * Stores a description string and three integer lists. Each list has a Get-by-index method that
 * returns an element and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingSkill table (002_Lib/Resources/Tables/FB_HuanJingSkill.txt), filled by column name.</summary>
	public class FB_HuanJingSkill
	{
		public string SkillDes;
		public List<int> CostItemCountList = new List<int>();
		public List<int> CostItemIdList = new List<int>();
		public List<int> PassiveSkillIdList = new List<int>();

		public int GetCostItemCountList(int index)
		{
			return CostItemCountList[index];
		}

		public int CostItemCountListLength
		{
			get { return CostItemCountList.Count; }
		}

		public int GetCostItemIdList(int index)
		{
			return CostItemIdList[index];
		}

		public int CostItemIdListLength
		{
			get { return CostItemIdList.Count; }
		}

		/// <summary>
		/// Returns the element at index; when the list is empty, PassiveSkillIdListLength is 0 and
		/// any index throws.
		/// </summary>
		public int GetPassiveSkillIdList(int index)
		{
			return PassiveSkillIdList[index];
		}

		public int PassiveSkillIdListLength
		{
			get { return PassiveSkillIdList.Count; }
		}
	}
}
