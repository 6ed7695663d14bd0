/*
 * Row holder with item and name fields and two int lists, each exposed through an index getter and
 * a length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeJob6ItemBase table (002_Lib/Resources/Tables/FB_ChangeJob6ItemBase.txt), filled by column name.</summary>
	public class FB_ChangeJob6ItemBase
	{
		public int Id;
		public int ItemId;
		public int ItemCount;
		public string Name;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so an out-of-range index throws ArgumentOutOfRangeException.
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
	}
}
