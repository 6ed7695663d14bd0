/*
 * Holds one search row of scalar settings and four lists, two of floats and two of ints. Each list
 * is read through a GetX(index) getter that indexes it directly and bounded by a Length property
 * giving its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityAncientSealSearch table (002_Lib/Resources/Tables/FB_ActivityAncientSealSearch.txt), filled by column name.</summary>
	public class FB_ActivityAncientSealSearch
	{
		public int ID;
		public int CcurPrice;
		public int CellsNum;
		public int CostNum;
		public string EnterName;
		public int MoneyType;
		public string SprEnterName;
		public string SprHuntName;
		public int UnlcokMoneyNum;
		public int UnlcokMoneyType;
		/// <summary>
		/// X and Y coordinates sit in separate lists with no shared length, so pair index i only
		/// when it is below both HuntPosXListLength and HuntPosYListLength.
		/// </summary>
		public List<float> HuntPosXList = new List<float>();
		public List<float> HuntPosYList = new List<float>();
		public List<int> ItemList = new List<int>();
		public List<int> MaxItemsList = new List<int>();

		public float GetHuntPosXList(int index)
		{
			return HuntPosXList[index];
		}

		public int HuntPosXListLength
		{
			get { return HuntPosXList.Count; }
		}

		public float GetHuntPosYList(int index)
		{
			return HuntPosYList[index];
		}

		public int HuntPosYListLength
		{
			get { return HuntPosYList.Count; }
		}

		public int GetItemList(int index)
		{
			return ItemList[index];
		}

		public int ItemListLength
		{
			get { return ItemList.Count; }
		}

		public int GetMaxItemsList(int index)
		{
			return MaxItemsList[index];
		}

		public int MaxItemsListLength
		{
			get { return MaxItemsList.Count; }
		}
	}
}
