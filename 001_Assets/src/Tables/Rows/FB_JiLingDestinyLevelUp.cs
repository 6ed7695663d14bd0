/*
 * Stores a cost value, a list of int attribute ids and a list of long attribute values. Each list
 * has an index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingDestinyLevelUp table (002_Lib/Resources/Tables/FB_JiLingDestinyLevelUp.txt), filled by column name.</summary>
	public class FB_JiLingDestinyLevelUp
	{
		public int CostValue;
		public List<int> AttrIDList = new List<int>();
		public List<long> AttrValueList = new List<long>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		/// <summary>
		/// Returns long, so a caller that stores the result in an int must handle values outside
		/// the int range.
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
