/*
 * Holds one row of four int columns and two int lists, ContinueTimeList and ShowTimeList, read by
 * index getters and Count-backed lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TianCiHongFuBase table (002_Lib/Resources/Tables/FB_TianCiHongFuBase.txt), filled by column name.</summary>
	public class FB_TianCiHongFuBase
	{
		public int ID;
		public int ActType;
		public int BeiJing;
		public int MaxNum;
		public List<int> ContinueTimeList = new List<int>();
		public List<int> ShowTimeList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so with ContinueTimeListLength 2 an index of 2 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetContinueTimeList(int index)
		{
			return ContinueTimeList[index];
		}

		public int ContinueTimeListLength
		{
			get { return ContinueTimeList.Count; }
		}

		public int GetShowTimeList(int index)
		{
			return ShowTimeList[index];
		}

		public int ShowTimeListLength
		{
			get { return ShowTimeList.Count; }
		}
	}
}
