/*
 * Row holder with scalar limit fields and three int list columns, each wrapped by a Get method
 * that indexes the list and a Length property returning Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BagTreasure table (002_Lib/Resources/Tables/FB_BagTreasure.txt), filled by column name.</summary>
	public class FB_BagTreasure
	{
		public int ID;
		public int BagType;
		public int LevelLimit;
		public int LimitType;
		public int VipLimit;
		public List<int> ItemList = new List<int>();
		public List<int> ItemNumList = new List<int>();
		public List<int> ParamList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for a negative index or one at or past
		/// ItemListLength.
		/// </summary>
		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}

		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
