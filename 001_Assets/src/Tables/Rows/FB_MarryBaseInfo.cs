/*
 * Holds one row whose ID is a string, with item and gold fields, a bool HaveHunLi, and two integer
 * lists read by index and counted.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryBaseInfo table (002_Lib/Resources/Tables/FB_MarryBaseInfo.txt), filled by column name.</summary>
	public class FB_MarryBaseInfo
	{
		/// <summary>
		/// Declared as string, not int, so it is compared and stored as text.
		/// </summary>
		public string ID;
		public int ItemId;
		public int FirstItemNum;
		public int GoldNum;
		public int GoldType;
		public bool HaveHunLi;
		public int ItemNum;
		public int SecondItemNum;
		public List<int> FirstMenPaiItemIdList = new List<int>();
		public List<int> SecondMenPaiItemIdList = new List<int>();

		public int GetFirstMenPaiItemIdList(int index)
		{
			return FirstMenPaiItemIdList[index];
		}

		public int FirstMenPaiItemIdListLength
		{
			get { return FirstMenPaiItemIdList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside SecondMenPaiItemIdList.
		/// </summary>
		public int GetSecondMenPaiItemIdList(int index)
		{
			return SecondMenPaiItemIdList[index];
		}

		public int SecondMenPaiItemIdListLength
		{
			get { return SecondMenPaiItemIdList.Count; }
		}
	}
}
