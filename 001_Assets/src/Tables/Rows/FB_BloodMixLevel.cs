/*
 * Row holder with only two list columns, int ids and long values, each with an index getter and a
 * length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodMixLevel table (002_Lib/Resources/Tables/FB_BloodMixLevel.txt), filled by column name.</summary>
	public class FB_BloodMixLevel
	{
		public List<int> AttrIdList = new List<int>();
		public List<long> AttrValueList = new List<long>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		/// <summary>
		/// Returns long to match the element type of AttrValueList.
		/// </summary>
		public long GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
