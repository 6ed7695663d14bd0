/*
 * Keeps one row as seven scalar columns and four int lists, each list paired with a Get method
 * that indexes it and a Length property returning its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TaoZhuangBase table (002_Lib/Resources/Tables/FB_TaoZhuangBase.txt), filled by column name.</summary>
	public class FB_TaoZhuangBase
	{
		public int ID;
		public int Icon;
		public int Level;
		public string Name;
		public string PeiShiQiPao;
		public string PeiShiTouXiang;
		public int Quantity;
		/// <summary>
		/// Every list starts empty, so on a row that has not been filled each Length is 0 and each
		/// Get call throws.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> MenPaiClothesList = new List<int>();
		public List<int> MenPaiHairList = new List<int>();
		public List<int> MenPaiWeaponList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		/// <summary>
		/// The lists are independent: a valid index into MenPaiClothesList is not necessarily valid
		/// for MenPaiHairList or MenPaiWeaponList.
		/// </summary>
		public int GetMenPaiClothesList(int index)
		{
			return MenPaiClothesList[index];
		}

		public int MenPaiClothesListLength
		{
			get { return MenPaiClothesList.Count; }
		}

		public int GetMenPaiHairList(int index)
		{
			return MenPaiHairList[index];
		}

		public int MenPaiHairListLength
		{
			get { return MenPaiHairList.Count; }
		}

		public int GetMenPaiWeaponList(int index)
		{
			return MenPaiWeaponList[index];
		}

		public int MenPaiWeaponListLength
		{
			get { return MenPaiWeaponList.Count; }
		}
	}
}
