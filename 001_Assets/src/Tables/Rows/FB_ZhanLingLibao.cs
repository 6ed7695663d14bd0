/*
 * Holds one row with an id, two consume amounts, days and a type, plus four integer lists, each
 * read by index through a Get method and sized by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ZhanLingLibao table (002_Lib/Resources/Tables/FB_ZhanLingLibao.txt), filled by column name.</summary>
	public class FB_ZhanLingLibao
	{
		public int ID;
		public int ConsumeMoney;
		public int ConsumeYuanBao;
		public int Days;
		public int Type;
		/// <summary>
		/// The four lists start empty, and nothing here keeps ItemIDGudingList the same length as
		/// ItemNumGudingList, or ItemIDList the same length as ItemNumList.
		/// </summary>
		public List<int> ItemIDGudingList = new List<int>();
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumGudingList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		public int GetItemIDGudingList(int index)
		{
			return ItemIDGudingList[index];
		}

		public int ItemIDGudingListLength
		{
			get { return ItemIDGudingList.Count; }
		}

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public int GetItemNumGudingList(int index)
		{
			return ItemNumGudingList[index];
		}

		public int ItemNumGudingListLength
		{
			get { return ItemNumGudingList.Count; }
		}

		/// <summary>
		/// Bounded only by ItemNumListLength.
		/// </summary>
		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}
	}
}
