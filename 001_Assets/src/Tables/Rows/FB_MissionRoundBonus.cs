/*
 * Holds one row with a single long field and four lists, two of long and two of int. Each list has
 * an index getter returning its element type and a Length property returning the int Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MissionRoundBonus table (002_Lib/Resources/Tables/FB_MissionRoundBonus.txt), filled by column name.</summary>
	public class FB_MissionRoundBonus
	{
		public long YuanShenExpRate;
		/// <summary>
		/// Getters for the long lists return long; for example, GetBindMoneyRateList(0) on a list
		/// holding 5000000000 returns 5000000000, which would not fit in an int.
		/// </summary>
		public List<long> BindMoneyRateList = new List<long>();
		public List<int> BossItemCountList = new List<int>();
		public List<long> ExpRateList = new List<long>();
		public List<int> ItemCountList = new List<int>();

		public long GetBindMoneyRateList(int index)
		{
			return BindMoneyRateList[index];
		}

		public int BindMoneyRateListLength
		{
			get { return BindMoneyRateList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index below 0 or at or above
		/// BossItemCountListLength.
		/// </summary>
		public int GetBossItemCountList(int index)
		{
			return BossItemCountList[index];
		}

		public int BossItemCountListLength
		{
			get { return BossItemCountList.Count; }
		}

		public long GetExpRateList(int index)
		{
			return ExpRateList[index];
		}

		public int ExpRateListLength
		{
			get { return ExpRateList.Count; }
		}

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}
	}
}
