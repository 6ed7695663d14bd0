/*
 * Stores scalar id, level and text fields and six integer lists, each read by index through a Get
 * method and measured by a Length property. The lists start empty, so each Length is 0 for a row
 * with no entries unless the field is replaced.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingJiBan table (002_Lib/Resources/Tables/FB_HuanJingJiBan.txt), filled by column name.</summary>
	public class FB_HuanJingJiBan
	{
		public int Id;
		public int PassiveSkillId;
		public int Group;
		public int HuanJingJiBanLv;
		public string RequireInfo;
		public string SkillInfo;
		public string SkillTitle;
		public List<int> CostItemCountList = new List<int>();
		public List<int> CostItemIdList = new List<int>();
		public List<int> HuanJingBaseIdList = new List<int>();
		public List<int> HuanJingEquipStarList = new List<int>();
		public List<int> HuanJingLevelList = new List<int>();
		public List<int> HuanJingSkillLevelList = new List<int>();

		/// <summary>
		/// Index must lie in 0 to CostItemCountListLength - 1, or List&lt;T&gt; throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetCostItemCountList(int index)
		{
			return CostItemCountList[index];
		}

		public int CostItemCountListLength
		{
			get { return CostItemCountList.Count; }
		}

		/// <summary>
		/// Lines up with GetCostItemCountList by position only if both lists have equal length,
		/// which nothing here checks; with lengths 3 and 2, index 2 works here but throws there.
		/// </summary>
		public int GetCostItemIdList(int index)
		{
			return CostItemIdList[index];
		}

		public int CostItemIdListLength
		{
			get { return CostItemIdList.Count; }
		}

		public int GetHuanJingBaseIdList(int index)
		{
			return HuanJingBaseIdList[index];
		}

		public int HuanJingBaseIdListLength
		{
			get { return HuanJingBaseIdList.Count; }
		}

		public int GetHuanJingEquipStarList(int index)
		{
			return HuanJingEquipStarList[index];
		}

		public int HuanJingEquipStarListLength
		{
			get { return HuanJingEquipStarList.Count; }
		}

		public int GetHuanJingLevelList(int index)
		{
			return HuanJingLevelList[index];
		}

		public int HuanJingLevelListLength
		{
			get { return HuanJingLevelList.Count; }
		}

		public int GetHuanJingSkillLevelList(int index)
		{
			return HuanJingSkillLevelList[index];
		}

		public int HuanJingSkillLevelListLength
		{
			get { return HuanJingSkillLevelList.Count; }
		}
	}
}
