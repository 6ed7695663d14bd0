/*
 * Holds one shop row with an id, prices, a discount, a max count and a reward type, plus two
 * integer lists, each read by index and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ZheKouShangDian table (002_Lib/Resources/Tables/FB_ZheKouShangDian.txt), filled by column name.</summary>
	public class FB_ZheKouShangDian
	{
		public int ID;
		/// <summary>
		/// Stored as float, although ID in this row is int.
		/// </summary>
		public float KaiFuPaiHangId;
		public int Discount;
		public int MaxCount;
		public int OriginPrice;
		public int Price;
		public int RewardType;
		public List<int> RewardItemCountList = new List<int>();
		public List<int> RewardItemIdList = new List<int>();

		public int GetRewardItemCountList(int index)
		{
			return RewardItemCountList[index];
		}

		public int RewardItemCountListLength
		{
			get { return RewardItemCountList.Count; }
		}

		/// <summary>
		/// Throws when the index reaches or passes RewardItemIdListLength.
		/// </summary>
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
