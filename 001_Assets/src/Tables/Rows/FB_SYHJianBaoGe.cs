/*
 * Holds one shop row of integer ids, costs and limits, plus item id and item count lists. Each
 * list has an index getter and a length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHJianBaoGe table (002_Lib/Resources/Tables/FB_SYHJianBaoGe.txt), filled by column name.</summary>
	public class FB_SYHJianBaoGe
	{
		public int ID;
		public int FakeObjId;
		public int ShopItemId;
		public int BuyManyTime;
		public int CostItem;
		public int LevelLimit;
		public int MaxTime;
		/// <summary>
		/// The two lists are filled separately, and nothing here checks that their counts match.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside the list.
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
