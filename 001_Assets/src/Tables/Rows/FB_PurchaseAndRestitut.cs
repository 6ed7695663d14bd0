/*
 * Holds one row of integer cost and type fields, a float time and a sprite name, plus three lists.
 * Each list is reached through a matching getter and count property that read the list directly.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PurchaseAndRestitut table (002_Lib/Resources/Tables/FB_PurchaseAndRestitut.txt), filled by column name.</summary>
	public class FB_PurchaseAndRestitut
	{
		public int ID;
		public int StrID;
		public int CostNum;
		public int CostType;
		public int RestituteNum;
		/// <summary>
		/// The only float column in this row; every other scalar is an int or a string.
		/// </summary>
		public float RestituteTime;
		public string TipSprite;
		public int Type;
		/// <summary>
		/// All three lists start empty and are filled independently, so their lengths can differ.
		/// </summary>
		public List<int> ItemIDList = new List<int>();
		public List<string> NameDesList = new List<string>();
		public List<int> UIModelIDList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		/// <summary>
		/// Returns the stored string at index and throws when index is at or beyond
		/// NameDesListLength.
		/// </summary>
		public string GetNameDesList(int index)
		{
			return NameDesList[index];
		}

		public int NameDesListLength
		{
			get { return NameDesList.Count; }
		}

		public int GetUIModelIDList(int index)
		{
			return UIModelIDList[index];
		}

		public int UIModelIDListLength
		{
			get { return UIModelIDList.Count; }
		}
	}
}
