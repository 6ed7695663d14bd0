/*
 * Holds one gift row with an id and a Glod amount, plus three integer lists. Each list has an
 * index getter and a count property over the same list.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RechargeGift table (002_Lib/Resources/Tables/FB_RechargeGift.txt), filled by column name.</summary>
	public class FB_RechargeGift
	{
		public int Id;
		public int Glod;
		/// <summary>
		/// All three lists start empty and are filled independently of one another.
		/// </summary>
		public List<int> ItemByJobList = new List<int>();
		public List<int> RewardItemIdList = new List<int>();
		public List<int> RewardItemNumList = new List<int>();

		public int GetItemByJobList(int index)
		{
			return ItemByJobList[index];
		}

		public int ItemByJobListLength
		{
			get { return ItemByJobList.Count; }
		}

		public int GetRewardItemIdList(int index)
		{
			return RewardItemIdList[index];
		}

		public int RewardItemIdListLength
		{
			get { return RewardItemIdList.Count; }
		}

		/// <summary>
		/// If RewardItemNumList is shorter than RewardItemIdList, reading both at the same index
		/// throws here first.
		/// </summary>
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
