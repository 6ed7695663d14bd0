/*
 * Holds one level row with two int lists, LevelLimitList and LevelRewardList, read by index
 * through getters that throw ArgumentOutOfRangeException outside 0 to Length minus 1; each list
 * starts empty, not null.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuPropLevelBase table (002_Lib/Resources/Tables/FB_ActWanGuPropLevelBase.txt), filled by column name.</summary>
	public class FB_ActWanGuPropLevelBase
	{
		public int ActWanGuId;
		public int Exp;
		public int Level;
		public List<int> LevelLimitList = new List<int>();
		public List<int> LevelRewardList = new List<int>();

		public int GetLevelLimitList(int index)
		{
			return LevelLimitList[index];
		}

		public int LevelLimitListLength
		{
			get { return LevelLimitList.Count; }
		}

		public int GetLevelRewardList(int index)
		{
			return LevelRewardList[index];
		}

		public int LevelRewardListLength
		{
			get { return LevelRewardList.Count; }
		}
	}
}
