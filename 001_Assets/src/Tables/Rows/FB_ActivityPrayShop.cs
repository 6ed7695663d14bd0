/*
 * Holds one shop row with three int lists, ChangeItemList, CostNumList and LimitList, each exposed
 * through an index getter and a Length count. A getter throws for an index outside 0 to Length
 * minus 1, and nothing here keeps the three counts equal.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityPrayShop table (002_Lib/Resources/Tables/FB_ActivityPrayShop.txt), filled by column name.</summary>
	public class FB_ActivityPrayShop
	{
		public int TriggerId;
		public int WorldLvMax;
		public int WorldLvMin;
		public List<int> ChangeItemList = new List<int>();
		public List<int> CostNumList = new List<int>();
		public List<int> LimitList = new List<int>();

		public int GetChangeItemList(int index)
		{
			return ChangeItemList[index];
		}

		public int ChangeItemListLength
		{
			get { return ChangeItemList.Count; }
		}

		public int GetCostNumList(int index)
		{
			return CostNumList[index];
		}

		public int CostNumListLength
		{
			get { return CostNumList.Count; }
		}

		public int GetLimitList(int index)
		{
			return LimitList[index];
		}

		public int LimitListLength
		{
			get { return LimitList.Count; }
		}
	}
}
