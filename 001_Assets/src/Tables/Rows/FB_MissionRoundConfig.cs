/*
 * Holds one round-config row of integers and a name, plus one list. GetShowItemIDList and
 * ShowItemIDListLength read that list directly and do no bounds handling of their own.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionRoundConfig table (002_Lib/Resources/Tables/FB_MissionRoundConfig.txt), filled by column name.</summary>
	public class FB_MissionRoundConfig
	{
		public int Id;
		public int CooldownType;
		public int DoubleExp;
		public int GetMissionCost;
		public int GetMissionCostType;
		public int LevelLimit;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public string Name;
		public int RoundTitle;
		public int Rounds;
		public int Sessions;
		public int VipNeed;
		public List<int> ShowItemIDList = new List<int>();

		public int GetShowItemIDList(int index)
		{
			return ShowItemIDList[index];
		}

		public int ShowItemIDListLength
		{
			get { return ShowItemIDList.Count; }
		}
	}
}
