using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RunesTreasureBase table (002_Lib/Resources/Tables/FB_RunesTreasureBase.txt), filled by column name.</summary>
	public class FB_RunesTreasureBase
	{
		public int TowerId;
		public float MustGetCount;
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
