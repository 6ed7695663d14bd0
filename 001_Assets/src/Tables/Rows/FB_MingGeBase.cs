/*
 * Stores one row's costs and two attribute lists. Each list is reached through an index getter,
 * which throws ArgumentOutOfRangeException outside 0..Length-1, and through a Length property that
 * reads List.Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MingGeBase table (002_Lib/Resources/Tables/FB_MingGeBase.txt), filled by column name.</summary>
	public class FB_MingGeBase
	{
		public int NeedItemId;
		public string Name;
		public int NeedItemCount;
		public int NeedMoneyCount;
		public int NeedMoneyType;
		/// <summary>
		/// AttrIdList and AttrValueList are separate lists, and nothing here keeps their counts
		/// equal, so check both Length properties before reading the same index from each.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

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
	}
}
