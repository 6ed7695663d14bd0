/*
 * Holds one row of strings and two integer lists. The getters index the lists directly and the
 * Length properties read Count, so an empty list gives Length 0 and any getter call on it throws.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionSectionReward table (002_Lib/Resources/Tables/FB_MissionSectionReward.txt), filled by column name.</summary>
	public class FB_MissionSectionReward
	{
		public int ID;
		public string Icon;
		public string Name;
		public string RewardTips;
		public string SectionDesc;
		/// <summary>
		/// Stored as a string, so any numeric use needs parsing first, and plain string comparison
		/// places "10" before "9".
		/// </summary>
		public string SectionOrder;
		public List<int> RewardItemIDList = new List<int>();
		public List<int> RewardItemNumList = new List<int>();

		public int GetRewardItemIDList(int index)
		{
			return RewardItemIDList[index];
		}

		public int RewardItemIDListLength
		{
			get { return RewardItemIDList.Count; }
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
