/*
 * Holds one suit row with an id, a skill id and two strings, plus four integer lists. Each list is
 * reached through a getter that indexes it directly and a length property that returns its count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RongYaoSuit table (002_Lib/Resources/Tables/FB_RongYaoSuit.txt), filled by column name.</summary>
	public class FB_RongYaoSuit
	{
		public int Id;
		public int SkillID;
		public string Background;
		public string SuitName;
		/// <summary>
		/// The four lists start empty and are filled independently, so their lengths can differ.
		/// </summary>
		public List<int> ItemIdList = new List<int>();
		public List<int> MenPaiClothesList = new List<int>();
		public List<int> MenPaiWeaponList = new List<int>();
		public List<int> TotalFakeObjIDList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		/// <summary>
		/// A negative index, or one at or past MenPaiClothesListLength, throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetMenPaiClothesList(int index)
		{
			return MenPaiClothesList[index];
		}

		public int MenPaiClothesListLength
		{
			get { return MenPaiClothesList.Count; }
		}

		/// <summary>
		/// Same range rule as the clothes getter; each list is checked against its own length.
		/// </summary>
		public int GetMenPaiWeaponList(int index)
		{
			return MenPaiWeaponList[index];
		}

		public int MenPaiWeaponListLength
		{
			get { return MenPaiWeaponList.Count; }
		}

		public int GetTotalFakeObjIDList(int index)
		{
			return TotalFakeObjIDList[index];
		}

		/// <summary>
		/// Returns 0 while no entries were filled.
		/// </summary>
		public int TotalFakeObjIDListLength
		{
			get { return TotalFakeObjIDList.Count; }
		}
	}
}
