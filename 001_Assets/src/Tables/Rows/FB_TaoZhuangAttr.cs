/*
 * Stores one row's three int columns and two int lists, AttrList and AttrValueList, each exposed
 * by an index getter and a Count-backed Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TaoZhuangAttr table (002_Lib/Resources/Tables/FB_TaoZhuangAttr.txt), filled by column name.</summary>
	public class FB_TaoZhuangAttr
	{
		public int ID;
		public int TaoZhuangId;
		public int Quantity;
		/// <summary>
		/// Nothing here keeps AttrList and AttrValueList the same length, so code reading both at
		/// one index must bound it by both lengths.
		/// </summary>
		public List<int> AttrList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrList(int index)
		{
			return AttrList[index];
		}

		public int AttrListLength
		{
			get { return AttrList.Count; }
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
