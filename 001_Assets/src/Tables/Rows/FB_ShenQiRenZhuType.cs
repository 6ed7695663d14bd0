/*
 * Holds one row of ints and a bool plus RewardItemIdList, which is created empty and read through
 * an index getter and a Count-based length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenQiRenZhuType table (002_Lib/Resources/Tables/FB_ShenQiRenZhuType.txt), filled by column name.</summary>
	public class FB_ShenQiRenZhuType
	{
		public int ID;
		public int DicStrId;
		public int RewaredId;
		public int GoalNum;
		public int GoalType;
		public int Param;
		public int RewaredNum;
		/// <summary>
		/// Stays false until the row is filled.
		/// </summary>
		public bool ShowRewardNum;
		public List<int> RewardItemIdList = new List<int>();

		public int GetRewardItemIdList(int index)
		{
			return RewardItemIdList[index];
		}

		public int RewardItemIdListLength
		{
			get { return RewardItemIdList.Count; }
		}
	}
}
