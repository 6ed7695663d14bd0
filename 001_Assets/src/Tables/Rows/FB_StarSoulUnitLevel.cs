/*
 * Holds a cost item id and count, Attack, CombatPower and two attribute lists read by index
 * through Get methods and sized through Length properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarSoulUnitLevel table (002_Lib/Resources/Tables/FB_StarSoulUnitLevel.txt), filled by column name.</summary>
	public class FB_StarSoulUnitLevel
	{
		public int CostItemId;
		public int Attack;
		/// <summary>
		/// A long rather than an int, so it can exceed int.MaxValue, 2,147,483,647.
		/// </summary>
		public long CombatPower;
		public int CostItemCount;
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
