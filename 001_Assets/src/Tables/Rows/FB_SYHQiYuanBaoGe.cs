/*
 * Holds one row of two ints, a string and four int lists. Each list is created empty and is read
 * through an index getter and a length property taken from Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHQiYuanBaoGe table (002_Lib/Resources/Tables/FB_SYHQiYuanBaoGe.txt), filled by column name.</summary>
	public class FB_SYHQiYuanBaoGe
	{
		public int Model;
		public int Param;
		public string ShenPuName;
		/// <summary>
		/// ItemIdList and ItemNumList are separate lists, and nothing here keeps their counts
		/// equal, so reading the same index from both can throw on the shorter one.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> ItemNumList = new List<int>();
		public List<int> ShowItemIdList = new List<int>();
		public List<int> ShowItemNumList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}

		public int GetShowItemIdList(int index)
		{
			return ShowItemIdList[index];
		}

		public int ShowItemIdListLength
		{
			get { return ShowItemIdList.Count; }
		}

		public int GetShowItemNumList(int index)
		{
			return ShowItemNumList[index];
		}

		public int ShowItemNumListLength
		{
			get { return ShowItemNumList.Count; }
		}
	}
}
