using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Treasure table (002_Lib/Resources/Tables/FB_Treasure.txt), filled by column name.</summary>
	public class FB_Treasure
	{
		public int CostItemID;
		public float Blessing;
		public int FreeCd;
		public int ItemPrice;
		public int ItemPriceMoney;
		public int Score;
		public List<int> CostNumList = new List<int>();

		public int GetCostNumList(int index)
		{
			return CostNumList[index];
		}

		public int CostNumListLength
		{
			get { return CostNumList.Count; }
		}
	}
}
