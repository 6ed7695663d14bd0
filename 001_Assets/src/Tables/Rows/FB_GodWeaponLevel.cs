/*
 * Keeps one row's Exp value with an attribute id list and an attribute value list; each getter
 * indexes its list directly and throws when the index is out of range, and each Length returns
 * Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GodWeaponLevel table (002_Lib/Resources/Tables/FB_GodWeaponLevel.txt), filled by column name.</summary>
	public class FB_GodWeaponLevel
	{
		public int Exp;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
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
