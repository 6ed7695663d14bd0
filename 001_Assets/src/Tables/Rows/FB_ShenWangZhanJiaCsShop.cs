/*
 * Holds four int lists and nothing else. Each list is created empty and is read through an index
 * getter and a length property that returns Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaCsShop table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaCsShop.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaCsShop
	{
		/// <summary>
		/// CcurPriceList, ItemList, MoneyTypeList and PriceList are filled independently, so this
		/// class does not guarantee that their counts are equal.
		/// </summary>
		public List<int> CcurPriceList = new List<int>();
		public List<int> ItemList = new List<int>();
		public List<int> MoneyTypeList = new List<int>();
		public List<int> PriceList = new List<int>();

		public int GetCcurPriceList(int index)
		{
			return CcurPriceList[index];
		}

		public int CcurPriceListLength
		{
			get { return CcurPriceList.Count; }
		}

		/// <summary>
		/// Throws for any index outside the list.
		/// </summary>
		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}

		public int GetMoneyTypeList(int index)
		{
			return MoneyTypeList[index];
		}

		public int MoneyTypeListLength
		{
			get { return MoneyTypeList.Count; }
		}

		public int GetPriceList(int index)
		{
			return PriceList[index];
		}

		public int PriceListLength
		{
			get { return PriceList.Count; }
		}
	}
}
