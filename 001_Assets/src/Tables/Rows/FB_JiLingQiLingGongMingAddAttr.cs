/*
 * Stores three level and type values and two integer attribute lists. Each list is read by index
 * through a Get method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingQiLingGongMingAddAttr table (002_Lib/Resources/Tables/FB_JiLingQiLingGongMingAddAttr.txt), filled by column name.</summary>
	public class FB_JiLingQiLingGongMingAddAttr
	{
		public int GongMingLevel;
		public int QiLingLevel;
		public int QiLingType;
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

		/// <summary>
		/// When the list is empty, AttrValueListLength is 0 and any index throws.
		/// </summary>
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
