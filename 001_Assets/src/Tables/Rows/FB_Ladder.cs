/*
 * Holds one row of many scalar int and string fields and four integer lists, two with a D prefix
 * and two with an S prefix, each read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Ladder table (002_Lib/Resources/Tables/FB_Ladder.txt), filled by column name.</summary>
	public class FB_Ladder
	{
		public int ID;
		public int DescStrId;
		public int DidShenQiShowId;
		public int SIdShenQiShowId;
		public int DBangYin;
		public int DBangYuan;
		public int DIdShenQi;
		public int JiFen;
		public string Name;
		public string RankBg;
		public string RankIcon;
		public int SBangYin;
		public int SBangYuan;
		public int SIdShenQi;
		public int ShenQiLevel;
		/// <summary>
		/// DIdItemCountList and DIdItemList are independent lists, as are SIdItemCountList and
		/// SIdItemList; nothing here checks that a pair has equal length.
		/// </summary>
		public List<int> DIdItemCountList = new List<int>();
		public List<int> DIdItemList = new List<int>();
		public List<int> SIdItemCountList = new List<int>();
		public List<int> SIdItemList = new List<int>();

		public int GetDIdItemCountList(int index)
		{
			return DIdItemCountList[index];
		}

		public int DIdItemCountListLength
		{
			get { return DIdItemCountList.Count; }
		}

		public int GetDIdItemList(int index)
		{
			return DIdItemList[index];
		}

		public int DIdItemListLength
		{
			get { return DIdItemList.Count; }
		}

		public int GetSIdItemCountList(int index)
		{
			return SIdItemCountList[index];
		}

		public int SIdItemCountListLength
		{
			get { return SIdItemCountList.Count; }
		}

		/// <summary>
		/// Indexes SIdItemList directly, so any index at or past SIdItemListLength throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetSIdItemList(int index)
		{
			return SIdItemList[index];
		}

		public int SIdItemListLength
		{
			get { return SIdItemList.Count; }
		}
	}
}
