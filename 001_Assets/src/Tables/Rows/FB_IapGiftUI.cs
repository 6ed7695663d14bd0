/*
 * Stores help and picture fields and three lists, two of strings and one of integers. Each list is
 * read by index and measured by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGiftUI table (002_Lib/Resources/Tables/FB_IapGiftUI.txt), filled by column name.</summary>
	public class FB_IapGiftUI
	{
		public int Help;
		public string PicSlogan;
		public string PicTitle;
		public List<string> GifeNameList = new List<string>();
		public List<int> PicBackList = new List<int>();
		public List<string> PicPriceList = new List<string>();

		public string GetGifeNameList(int index)
		{
			return GifeNameList[index];
		}

		public int GifeNameListLength
		{
			get { return GifeNameList.Count; }
		}

		/// <summary>
		/// Returns an int, while the other two getters here return strings; an index outside the
		/// list throws.
		/// </summary>
		public int GetPicBackList(int index)
		{
			return PicBackList[index];
		}

		public int PicBackListLength
		{
			get { return PicBackList.Count; }
		}

		public string GetPicPriceList(int index)
		{
			return PicPriceList[index];
		}

		public int PicPriceListLength
		{
			get { return PicPriceList.Count; }
		}
	}
}
