/*
 * Holds one row: item, step, rate and money fields, and two integer lists, AttrIdList and
 * AttrValueList, each read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingGangXuLing table (002_Lib/Resources/Tables/FB_LingGangXuLing.txt), filled by column name.</summary>
	public class FB_LingGangXuLing
	{
		public int Id;
		public int ItemId;
		public int ItemCount;
		public int LimitStep;
		public int Rate;
		public int SureSucceedMoney;
		/// <summary>
		/// Both lists start empty; nothing here keeps their lengths equal.
		/// </summary>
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
