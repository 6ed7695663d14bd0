/*
 * Holds one row of ints and strings plus four int lists. Each list is created empty and is read
 * through an index getter and a length property that returns Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenShiBase table (002_Lib/Resources/Tables/FB_ShenShiBase.txt), filled by column name.</summary>
	public class FB_ShenShiBase
	{
		public int ID;
		public int StrDescId;
		public string Icon;
		public int MaxLevel;
		public int MenPai;
		public string Name;
		public int Position;
		public int SkillType;
		public int Type;
		public List<int> DescParamList = new List<int>();
		/// <summary>
		/// UnLockIdList, UnLockTypeList and UnLockValueList are independent lists whose counts are
		/// not compared here, so indexing all three with one index can throw on the shortest.
		/// </summary>
		public List<int> UnLockIdList = new List<int>();
		public List<int> UnLockTypeList = new List<int>();
		public List<int> UnLockValueList = new List<int>();

		public int GetDescParamList(int index)
		{
			return DescParamList[index];
		}

		public int DescParamListLength
		{
			get { return DescParamList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to UnLockIdListLength minus 1.
		/// </summary>
		public int GetUnLockIdList(int index)
		{
			return UnLockIdList[index];
		}

		public int UnLockIdListLength
		{
			get { return UnLockIdList.Count; }
		}

		public int GetUnLockTypeList(int index)
		{
			return UnLockTypeList[index];
		}

		public int UnLockTypeListLength
		{
			get { return UnLockTypeList.Count; }
		}

		public int GetUnLockValueList(int index)
		{
			return UnLockValueList[index];
		}

		public int UnLockValueListLength
		{
			get { return UnLockValueList.Count; }
		}
	}
}
