/*
 * Holds one row of scalar fields plus a float list, DescParamList, and an integer list,
 * UnLockIdList, each read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LingGangSkillBase table (002_Lib/Resources/Tables/FB_LingGangSkillBase.txt), filled by column name.</summary>
	public class FB_LingGangSkillBase
	{
		public int ID;
		public int StrDescId;
		public int BorderType;
		public string Icon;
		public int MaxLevel;
		public int MenPai;
		public string Name;
		public int Position;
		public int UnLockValue;
		/// <summary>
		/// Holds floats, the only non-integer list in this row.
		/// </summary>
		public List<float> DescParamList = new List<float>();
		public List<int> UnLockIdList = new List<int>();

		/// <summary>
		/// Returns float, matching DescParamList; an index outside 0..DescParamListLength-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public float GetDescParamList(int index)
		{
			return DescParamList[index];
		}

		public int DescParamListLength
		{
			get { return DescParamList.Count; }
		}

		public int GetUnLockIdList(int index)
		{
			return UnLockIdList[index];
		}

		public int UnLockIdListLength
		{
			get { return UnLockIdList.Count; }
		}
	}
}
