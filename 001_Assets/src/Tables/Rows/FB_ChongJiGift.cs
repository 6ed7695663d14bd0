/*
 * Holds one gift row as int columns plus two pairs of item lists, an ordinary pair and a special
 * pair. Each list is read by index through its Get method, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChongJiGift table (002_Lib/Resources/Tables/FB_ChongJiGift.txt), filled by column name.</summary>
	public class FB_ChongJiGift
	{
		public int Id;
		public int RmbId;
		public int Level;
		public int MDIndex;
		public int ZhuanZhi;
		/// <summary>
		/// Nothing here keeps a count list and its id list the same length, so a loop that pairs
		/// them by index should stop at the smaller of the two Length values.
		/// </summary>
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();
		public List<int> SpecialItemCountList = new List<int>();
		public List<int> SpecialItemIdList = new List<int>();

		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetSpecialItemCountList(int index)
		{
			return SpecialItemCountList[index];
		}

		public int SpecialItemCountListLength
		{
			get { return SpecialItemCountList.Count; }
		}

		public int GetSpecialItemIdList(int index)
		{
			return SpecialItemIdList[index];
		}

		public int SpecialItemIdListLength
		{
			get { return SpecialItemIdList.Count; }
		}
	}
}
