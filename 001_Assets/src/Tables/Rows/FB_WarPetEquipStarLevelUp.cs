/*
 * Has no scalar columns, only four int lists, each read through an index getter and a Length
 * property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetEquipStarLevelUp table (002_Lib/Resources/Tables/FB_WarPetEquipStarLevelUp.txt), filled by column name.</summary>
	public class FB_WarPetEquipStarLevelUp
	{
		/// <summary>
		/// The two attribute lists and the two cost lists are four separate lists, and no code here
		/// keeps any two of them the same length.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValList = new List<int>();
		public List<int> CostItemIdList = new List<int>();
		public List<int> CostItemNumList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValList(int index)
		{
			return AttrValList[index];
		}

		public int AttrValListLength
		{
			get { return AttrValList.Count; }
		}

		/// <summary>
		/// Throws for an index outside 0 to CostItemIdListLength minus 1, so an empty list rejects
		/// every index.
		/// </summary>
		public int GetCostItemIdList(int index)
		{
			return CostItemIdList[index];
		}

		public int CostItemIdListLength
		{
			get { return CostItemIdList.Count; }
		}

		public int GetCostItemNumList(int index)
		{
			return CostItemNumList[index];
		}

		public int CostItemNumListLength
		{
			get { return CostItemNumList.Count; }
		}
	}
}
