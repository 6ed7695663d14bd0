/*
 * Row holder with two scalar fields and two int reward lists, each wrapped by an index getter and
 * a Count-backed length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CardJiBanActivateReward table (002_Lib/Resources/Tables/FB_CardJiBanActivateReward.txt), filled by column name.</summary>
	public class FB_CardJiBanActivateReward
	{
		public int Id;
		public int ActivateLimitNum;
		/// <summary>
		/// Not kept the same length as RewardItemNumList, so check both lengths when reading them
		/// by one index.
		/// </summary>
		public List<int> RewardItemIdList = new List<int>();
		public List<int> RewardItemNumList = new List<int>();

		public int GetRewardItemIdList(int index)
		{
			return RewardItemIdList[index];
		}

		public int RewardItemIdListLength
		{
			get { return RewardItemIdList.Count; }
		}

		public int GetRewardItemNumList(int index)
		{
			return RewardItemNumList[index];
		}

		public int RewardItemNumListLength
		{
			get { return RewardItemNumList.Count; }
		}
	}
}
