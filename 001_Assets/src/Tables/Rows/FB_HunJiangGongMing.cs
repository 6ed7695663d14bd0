/*
 * Stores a name, a quality, a star count and two integer attribute lists. Each list is read by
 * index and measured by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangGongMing table (002_Lib/Resources/Tables/FB_HunJiangGongMing.txt), filled by column name.</summary>
	public class FB_HunJiangGongMing
	{
		public string Name;
		public int Quality;
		public int StarCount;
		public List<int> AttrList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		/// <summary>
		/// An index outside the list throws ArgumentOutOfRangeException from List&lt;T&gt;.
		/// </summary>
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
