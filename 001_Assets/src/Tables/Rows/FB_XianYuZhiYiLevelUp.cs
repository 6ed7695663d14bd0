/*
 * Holds one level-up row with three cost fields and two integer lists; each list is read by index
 * through its Get method and measured by its Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XianYuZhiYiLevelUp table (002_Lib/Resources/Tables/FB_XianYuZhiYiLevelUp.txt), filled by column name.</summary>
	public class FB_XianYuZhiYiLevelUp
	{
		public int CostCardScore;
		public int CostMoneyNum;
		public int CostMoneyType;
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

		/// <summary>
		/// The index is checked only against AttrValueList's own Count.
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
