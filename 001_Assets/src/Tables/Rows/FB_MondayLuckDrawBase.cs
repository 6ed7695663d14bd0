using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MondayLuckDrawBase table (002_Lib/Resources/Tables/FB_MondayLuckDrawBase.txt), filled by column name.</summary>
	public class FB_MondayLuckDrawBase
	{
		public List<int> ItemList = new List<int>();

		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}
	}
}
