/*
 * Holds one row's cost item id and count plus four int lists, attribute ids, attribute values,
 * suit attribute ids and suit attribute values, each read through an index getter and sized by a
 * Length property that returns the list's Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipFusionAttr table (002_Lib/Resources/Tables/FB_EquipFusionAttr.txt), filled by column name.</summary>
	public class FB_EquipFusionAttr
	{
		public int CostItemId;
		public int CostItemNum;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> SuitAttrIdList = new List<int>();
		public List<int> SuitAttrValueList = new List<int>();

		/// <summary>
		/// Reads the list straight through its indexer, so an index below 0 or at or past
		/// AttrIdListLength throws ArgumentOutOfRangeException rather than returning a default.
		/// </summary>
		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

		public int GetSuitAttrIdList(int index)
		{
			return SuitAttrIdList[index];
		}

		public int SuitAttrIdListLength
		{
			get { return SuitAttrIdList.Count; }
		}

		public int GetSuitAttrValueList(int index)
		{
			return SuitAttrValueList[index];
		}

		public int SuitAttrValueListLength
		{
			get { return SuitAttrValueList.Count; }
		}
	}
}
