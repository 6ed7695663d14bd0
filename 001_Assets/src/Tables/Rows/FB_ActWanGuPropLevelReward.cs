/*
 * Holds a reward row made only of three int lists, RewardIdList, RewardNumList and RewardTypeList,
 * each exposed by an index getter and a Length count. Nothing here keeps the three counts equal,
 * so check each Length before reading index i from all three.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActWanGuPropLevelReward table (002_Lib/Resources/Tables/FB_ActWanGuPropLevelReward.txt), filled by column name.</summary>
	public class FB_ActWanGuPropLevelReward
	{
		public List<int> RewardIdList = new List<int>();
		public List<int> RewardNumList = new List<int>();
		public List<int> RewardTypeList = new List<int>();

		public int GetRewardIdList(int index)
		{
			return RewardIdList[index];
		}

		public int RewardIdListLength
		{
			get { return RewardIdList.Count; }
		}

		public int GetRewardNumList(int index)
		{
			return RewardNumList[index];
		}

		public int RewardNumListLength
		{
			get { return RewardNumList.Count; }
		}

		public int GetRewardTypeList(int index)
		{
			return RewardTypeList[index];
		}

		public int RewardTypeListLength
		{
			get { return RewardTypeList.Count; }
		}
	}
}
