/*
 * Holds one tower row: an id, an unlock flag, a level limit, name strings, a recommended power,
 * and four int lists for monsters and for reward item counts, ids and jobs. Each list is read by
 * index, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CopySceneTower table (002_Lib/Resources/Tables/FB_CopySceneTower.txt), filled by column name.</summary>
	public class FB_CopySceneTower
	{
		public int Id;
		public bool IsUnlockRune;
		public int LevelLimit;
		public string Name;
		public string RankTowerName;
		public int RecommendPower;
		public string TowerName;
		public int TowerNumString;
		public List<int> MonsterIDList = new List<int>();
		/// <summary>
		/// The three reward lists are stored separately and nothing here makes their lengths agree,
		/// so code that pairs entry i across them should check each Length first.
		/// </summary>
		public List<int> RewardItemCountList = new List<int>();
		public List<int> RewardItemIDList = new List<int>();
		public List<int> RewardJobIDList = new List<int>();

		public int GetMonsterIDList(int index)
		{
			return MonsterIDList[index];
		}

		public int MonsterIDListLength
		{
			get { return MonsterIDList.Count; }
		}

		public int GetRewardItemCountList(int index)
		{
			return RewardItemCountList[index];
		}

		public int RewardItemCountListLength
		{
			get { return RewardItemCountList.Count; }
		}

		public int GetRewardItemIDList(int index)
		{
			return RewardItemIDList[index];
		}

		public int RewardItemIDListLength
		{
			get { return RewardItemIDList.Count; }
		}

		public int GetRewardJobIDList(int index)
		{
			return RewardJobIDList[index];
		}

		public int RewardJobIDListLength
		{
			get { return RewardJobIDList.Count; }
		}
	}
}
