/*
 * Stores a star value and four integer lists. Each list has a Get method that indexes it and a
 * Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HuanJingEquipStar table (002_Lib/Resources/Tables/FB_HuanJingEquipStar.txt), filled by column name.</summary>
	public class FB_HuanJingEquipStar
	{
		public int HuanJingEquipStar;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> CostItemCountList = new List<int>();
		public List<int> CostItemIdList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is negative or not below AttrIdListLength,
		/// so check that length before reading in a loop.
		/// </summary>
		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		/// <summary>
		/// Nothing ties this list's length to AttrIdList, so code that pairs ids with values by
		/// index should stop at the smaller of the two lengths.
		/// </summary>
		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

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
	}
}
