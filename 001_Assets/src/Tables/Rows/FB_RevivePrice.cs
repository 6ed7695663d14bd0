/*
 * Holds only three integer lists and no scalar columns, each reached through an index getter and a
 * count property that wrap the list.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RevivePrice table (002_Lib/Resources/Tables/FB_RevivePrice.txt), filled by column name.</summary>
	public class FB_RevivePrice
	{
		/// <summary>
		/// The lists are filled independently, so a shared position is only valid below the
		/// smallest of the three Length values.
		/// </summary>
		public List<int> PriceList = new List<int>();
		public List<int> PriceRangeList = new List<int>();
		public List<int> PriceTypeList = new List<int>();

		public int GetPriceList(int index)
		{
			return PriceList[index];
		}

		public int PriceListLength
		{
			get { return PriceList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to PriceRangeListLength - 1.
		/// </summary>
		public int GetPriceRangeList(int index)
		{
			return PriceRangeList[index];
		}

		public int PriceRangeListLength
		{
			get { return PriceRangeList.Count; }
		}

		public int GetPriceTypeList(int index)
		{
			return PriceTypeList[index];
		}

		public int PriceTypeListLength
		{
			get { return PriceTypeList.Count; }
		}
	}
}
