/*
 * Stores a JiBanID, a quality and two integer attribute lists, each with an index getter and a
 * count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiBanAttrLevelUp table (002_Lib/Resources/Tables/FB_JiBanAttrLevelUp.txt), filled by column name.</summary>
	public class FB_JiBanAttrLevelUp
	{
		public int JiBanID;
		public int Quality;
		public List<int> AttrTypeList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		/// <summary>
		/// An index outside 0 to AttrTypeListLength - 1 throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetAttrTypeList(int index)
		{
			return AttrTypeList[index];
		}

		public int AttrTypeListLength
		{
			get { return AttrTypeList.Count; }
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
