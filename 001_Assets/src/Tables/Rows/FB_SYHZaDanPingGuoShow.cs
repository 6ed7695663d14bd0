/*
 * Holds six int lists, grouped as an ID list and a Num list for each of a first, second and third
 * row. Each list is created empty and has an index getter and a Count-based length. The class has
 * no other fields and no logic that joins the lists.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHZaDanPingGuoShow table (002_Lib/Resources/Tables/FB_SYHZaDanPingGuoShow.txt), filled by column name.</summary>
	public class FB_SYHZaDanPingGuoShow
	{
		/// <summary>
		/// Each ID list and its Num list are separate objects, and their counts are not checked
		/// against each other here.
		/// </summary>
		public List<int> FirstRowIDList = new List<int>();
		public List<int> FirstRowNumList = new List<int>();
		public List<int> SecondRowIDList = new List<int>();
		public List<int> SecondRowNumList = new List<int>();
		public List<int> ThirdRowIDList = new List<int>();
		public List<int> ThirdRowNumList = new List<int>();

		/// <summary>
		/// Indexes the list directly, so an index of FirstRowIDListLength or more throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetFirstRowIDList(int index)
		{
			return FirstRowIDList[index];
		}

		public int FirstRowIDListLength
		{
			get { return FirstRowIDList.Count; }
		}

		public int GetFirstRowNumList(int index)
		{
			return FirstRowNumList[index];
		}

		public int FirstRowNumListLength
		{
			get { return FirstRowNumList.Count; }
		}

		public int GetSecondRowIDList(int index)
		{
			return SecondRowIDList[index];
		}

		public int SecondRowIDListLength
		{
			get { return SecondRowIDList.Count; }
		}

		public int GetSecondRowNumList(int index)
		{
			return SecondRowNumList[index];
		}

		public int SecondRowNumListLength
		{
			get { return SecondRowNumList.Count; }
		}

		public int GetThirdRowIDList(int index)
		{
			return ThirdRowIDList[index];
		}

		public int ThirdRowIDListLength
		{
			get { return ThirdRowIDList.Count; }
		}

		public int GetThirdRowNumList(int index)
		{
			return ThirdRowNumList[index];
		}

		public int ThirdRowNumListLength
		{
			get { return ThirdRowNumList.Count; }
		}
	}
}
