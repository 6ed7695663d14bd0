/*
 * Keeps one row's DictID with a reward id list and a reward count list; getters index these lists
 * directly, and the Length properties return their Counts, which start at 0.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildBlessBase table (002_Lib/Resources/Tables/FB_GuildBlessBase.txt), filled by column name.</summary>
	public class FB_GuildBlessBase
	{
		public int DictID;
		public List<int> RewardIDList = new List<int>();
		public List<int> RewardNumList = new List<int>();

		public int GetRewardIDList(int index)
		{
			return RewardIDList[index];
		}

		public int RewardIDListLength
		{
			get { return RewardIDList.Count; }
		}

		public int GetRewardNumList(int index)
		{
			return RewardNumList[index];
		}

		public int RewardNumListLength
		{
			get { return RewardNumList.Count; }
		}
	}
}
