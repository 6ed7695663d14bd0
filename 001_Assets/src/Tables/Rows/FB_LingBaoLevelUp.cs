/*
 * Holds one row: MoneyCost, MoneyType and two integer lists, AttrIdList and AttrValueList, each
 * with an index getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingBaoLevelUp table (002_Lib/Resources/Tables/FB_LingBaoLevelUp.txt), filled by column name.</summary>
	public class FB_LingBaoLevelUp
	{
		public int MoneyCost;
		public int MoneyType;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		/// <summary>
		/// Reading at or past AttrIdListLength throws ArgumentOutOfRangeException.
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
