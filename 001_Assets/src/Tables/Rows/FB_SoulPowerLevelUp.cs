/*
 * Holds JieLevel, a money cost and type, and three attribute lists: AttrIdList, AttrValueIncList
 * and AttrValueList. Each is read through an indexing Get method and a Length property that
 * returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SoulPowerLevelUp table (002_Lib/Resources/Tables/FB_SoulPowerLevelUp.txt), filled by column name.</summary>
	public class FB_SoulPowerLevelUp
	{
		public int JieLevel;
		public int MoneyCost;
		public int MoneyType;
		public List<int> AttrIdList = new List<int>();
		/// <summary>
		/// Read by the same index as AttrIdList and AttrValueList; nothing here checks that the
		/// three Counts match.
		/// </summary>
		public List<int> AttrValueIncList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValueIncList(int index)
		{
			return AttrValueIncList[index];
		}

		public int AttrValueIncListLength
		{
			get { return AttrValueIncList.Count; }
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
