/*
 * Holds one unit row of ids, counts, strings and four integer lists. Every list starts empty and
 * has a getter that indexes it directly and a Length property that reads Count, so each list must
 * be bounded by its own Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the OldGodUnitBase table (002_Lib/Resources/Tables/FB_OldGodUnitBase.txt), filled by column name.</summary>
	public class FB_OldGodUnitBase
	{
		public int ID;
		public int FakeObjId;
		public int UnLockItemId;
		public string Name;
		public int UnLockItemCount;
		public string UnitIcon;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		/// <summary>
		/// PassiveCountList and PassiveIdList keep separate counts. With 2 ids and 1 count, only
		/// index 0 can be read from both, and GetPassiveCountList(1) throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public List<int> PassiveCountList = new List<int>();
		public List<int> PassiveIdList = new List<int>();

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

		public int GetPassiveCountList(int index)
		{
			return PassiveCountList[index];
		}

		public int PassiveCountListLength
		{
			get { return PassiveCountList.Count; }
		}

		public int GetPassiveIdList(int index)
		{
			return PassiveIdList[index];
		}

		public int PassiveIdListLength
		{
			get { return PassiveIdList.Count; }
		}
	}
}
