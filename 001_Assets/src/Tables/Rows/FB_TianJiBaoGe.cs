/*
 * Holds one row as two int columns and five int lists, each list with a Get method that indexes it
 * directly and a Length property returning its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TianJiBaoGe table (002_Lib/Resources/Tables/FB_TianJiBaoGe.txt), filled by column name.</summary>
	public class FB_TianJiBaoGe
	{
		public int RewardID;
		public int RewardNumber;
		/// <summary>
		/// The five lists have no shared length rule in this class, so a loop bounded by
		/// ItemIDListLength that also reads PriceList or PriceSaleList throws if either of those is
		/// shorter.
		/// </summary>
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumberList = new List<int>();
		public List<int> MoneyTypeList = new List<int>();
		public List<int> PriceList = new List<int>();
		public List<int> PriceSaleList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public int GetItemNumberList(int index)
		{
			return ItemNumberList[index];
		}

		public int ItemNumberListLength
		{
			get { return ItemNumberList.Count; }
		}

		public int GetMoneyTypeList(int index)
		{
			return MoneyTypeList[index];
		}

		public int MoneyTypeListLength
		{
			get { return MoneyTypeList.Count; }
		}

		/// <summary>
		/// With PriceListLength 3, GetPriceList(0) through GetPriceList(2) return entries and
		/// GetPriceList(3) throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetPriceList(int index)
		{
			return PriceList[index];
		}

		public int PriceListLength
		{
			get { return PriceList.Count; }
		}

		public int GetPriceSaleList(int index)
		{
			return PriceSaleList[index];
		}

		public int PriceSaleListLength
		{
			get { return PriceSaleList.Count; }
		}
	}
}
