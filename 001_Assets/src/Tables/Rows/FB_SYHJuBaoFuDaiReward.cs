/*
 * Holds one reward row with a recharge count and a tips string, plus item id and rate lists read
 * by index or count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHJuBaoFuDaiReward table (002_Lib/Resources/Tables/FB_SYHJuBaoFuDaiReward.txt), filled by column name.</summary>
	public class FB_SYHJuBaoFuDaiReward
	{
		public int ID;
		public int RechargeTimes;
		public string Tips;
		/// <summary>
		/// The id and rate lists start empty and are filled independently, so check both lengths
		/// before pairing entries.
		/// </summary>
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemRateList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		/// <summary>
		/// Throws when index is at or past ItemRateListLength.
		/// </summary>
		public int GetItemRateList(int index)
		{
			return ItemRateList[index];
		}

		public int ItemRateListLength
		{
			get { return ItemRateList.Count; }
		}
	}
}
