/*
 * Holds a level field and two int lists, each created empty and read through an index getter and a
 * Count-based length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SYHXianShiBox table (002_Lib/Resources/Tables/FB_SYHXianShiBox.txt), filled by column name.</summary>
	public class FB_SYHXianShiBox
	{
		/// <summary>
		/// Until the row is filled, LevelLimit keeps the int default of 0.
		/// </summary>
		public int LevelLimit;
		public List<int> AwardIdexList = new List<int>();
		public List<int> ItemCostNumList = new List<int>();

		public int GetAwardIdexList(int index)
		{
			return AwardIdexList[index];
		}

		public int AwardIdexListLength
		{
			get { return AwardIdexList.Count; }
		}

		public int GetItemCostNumList(int index)
		{
			return ItemCostNumList[index];
		}

		public int ItemCostNumListLength
		{
			get { return ItemCostNumList.Count; }
		}
	}
}
