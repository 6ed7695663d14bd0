/*
 * Stores one row's ids, level bounds and exp, plus high and low item lists in pairs, ids as int
 * and counts as long, each read by index and sized by Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the FindRewardClass table (002_Lib/Resources/Tables/FB_FindRewardClass.txt), filled by column name.</summary>
	public class FB_FindRewardClass
	{
		public int ID;
		public int BaseID;
		public int CSLvl;
		public int ChangeJobLimit;
		public long HighExp;
		public long LowExp;
		public int MaxLvl;
		public int MinLvl;
		public List<long> HighItemCountList = new List<long>();
		public List<int> HighItemIDList = new List<int>();
		public List<long> LowItemCountList = new List<long>();
		public List<int> LowItemIDList = new List<int>();

		/// <summary>
		/// Returns long, unlike the id getters, because the count lists hold long values; assigning
		/// the result to an int needs an explicit cast.
		/// </summary>
		public long GetHighItemCountList(int index)
		{
			return HighItemCountList[index];
		}

		public int HighItemCountListLength
		{
			get { return HighItemCountList.Count; }
		}

		public int GetHighItemIDList(int index)
		{
			return HighItemIDList[index];
		}

		public int HighItemIDListLength
		{
			get { return HighItemIDList.Count; }
		}

		public long GetLowItemCountList(int index)
		{
			return LowItemCountList[index];
		}

		public int LowItemCountListLength
		{
			get { return LowItemCountList.Count; }
		}

		/// <summary>
		/// Out-of-range indices throw from the List indexer, as with each getter in this class.
		/// </summary>
		public int GetLowItemIDList(int index)
		{
			return LowItemIDList[index];
		}

		public int LowItemIDListLength
		{
			get { return LowItemIDList.Count; }
		}
	}
}
