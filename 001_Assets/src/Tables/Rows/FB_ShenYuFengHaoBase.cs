/*
 * Carries one table row as public fields plus three pairs of item id and count lists. Each list is
 * read through a Get method that indexes it directly and a Length property that returns its Count.
 * Callers loop from 0 to Length minus one. The lists start empty rather than null, so a row with
 * no entries gives Length 0 and the loop never runs.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenYuFengHaoBase table (002_Lib/Resources/Tables/FB_ShenYuFengHaoBase.txt), filled by column name.</summary>
	public class FB_ShenYuFengHaoBase
	{
		public int SceneID;
		public string Name;
		public int Point;
		/// <summary>
		/// Read by the same index as LoseItemIdList; nothing here checks that the two Counts agree.
		/// </summary>
		public List<int> LoseItemCountList = new List<int>();
		public List<int> LoseItemIdList = new List<int>();
		public List<int> SecondItemCountList = new List<int>();
		public List<int> SecondItemIdList = new List<int>();
		public List<int> WinItemCountList = new List<int>();
		public List<int> WinItemIdList = new List<int>();

		/// <summary>
		/// With 3 entries, indices 0 to 2 are valid and 3 throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetLoseItemCountList(int index)
		{
			return LoseItemCountList[index];
		}

		public int LoseItemCountListLength
		{
			get { return LoseItemCountList.Count; }
		}

		public int GetLoseItemIdList(int index)
		{
			return LoseItemIdList[index];
		}

		public int LoseItemIdListLength
		{
			get { return LoseItemIdList.Count; }
		}

		public int GetSecondItemCountList(int index)
		{
			return SecondItemCountList[index];
		}

		public int SecondItemCountListLength
		{
			get { return SecondItemCountList.Count; }
		}

		public int GetSecondItemIdList(int index)
		{
			return SecondItemIdList[index];
		}

		public int SecondItemIdListLength
		{
			get { return SecondItemIdList.Count; }
		}

		public int GetWinItemCountList(int index)
		{
			return WinItemCountList[index];
		}

		public int WinItemCountListLength
		{
			get { return WinItemCountList.Count; }
		}

		public int GetWinItemIdList(int index)
		{
			return WinItemIdList[index];
		}

		public int WinItemIdListLength
		{
			get { return WinItemIdList.Count; }
		}
	}
}
