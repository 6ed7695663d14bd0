/*
 * Stores one row of six scalar columns, two of them strings, and two int lists reached through
 * index getters and Count-backed lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TimeLimitBag table (002_Lib/Resources/Tables/FB_TimeLimitBag.txt), filled by column name.</summary>
	public class FB_TimeLimitBag
	{
		public int ID;
		public int BagPrice;
		public string DesSprite;
		public int OpenServerDay;
		public int OpenType;
		public string TabSprite;
		/// <summary>
		/// RewardCountList and RewardIDList can differ in length, so check both before reading the
		/// same index from each.
		/// </summary>
		public List<int> RewardCountList = new List<int>();
		public List<int> RewardIDList = new List<int>();

		public int GetRewardCountList(int index)
		{
			return RewardCountList[index];
		}

		public int RewardCountListLength
		{
			get { return RewardCountList.Count; }
		}

		public int GetRewardIDList(int index)
		{
			return RewardIDList[index];
		}

		public int RewardIDListLength
		{
			get { return RewardIDList.Count; }
		}
	}
}
