/*
 * Holds one stage row: a MenPaiNum value plus three integer lists, each read through an index
 * getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHBonusByStage table (002_Lib/Resources/Tables/FB_SYHBonusByStage.txt), filled by column name.</summary>
	public class FB_SYHBonusByStage
	{
		public int MenPaiNum;
		/// <summary>
		/// The item id and item count lists are not tied together, so their lengths can differ.
		/// </summary>
		public List<int> ItemIDList = new List<int>();
		public List<int> ItemNumList = new List<int>();
		/// <summary>
		/// MenPaiNum is a separate field, and nothing here checks it against MenPaiAwardListLength.
		/// </summary>
		public List<int> MenPaiAwardList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}

		/// <summary>
		/// Throws when index is not below MenPaiAwardListLength.
		/// </summary>
		public int GetMenPaiAwardList(int index)
		{
			return MenPaiAwardList[index];
		}

		public int MenPaiAwardListLength
		{
			get { return MenPaiAwardList.Count; }
		}
	}
}
