/*
 * Holds only two int lists, BonusIDList and BonusNumList, each with an index getter and a
 * Count-backed Length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TimingBox table (002_Lib/Resources/Tables/FB_TimingBox.txt), filled by column name.</summary>
	public class FB_TimingBox
	{
		public List<int> BonusIDList = new List<int>();
		public List<int> BonusNumList = new List<int>();

		/// <summary>
		/// Throws when index is negative or not below BonusIDListLength, because it uses the list
		/// indexer directly.
		/// </summary>
		public int GetBonusIDList(int index)
		{
			return BonusIDList[index];
		}

		public int BonusIDListLength
		{
			get { return BonusIDList.Count; }
		}

		public int GetBonusNumList(int index)
		{
			return BonusNumList[index];
		}

		public int BonusNumListLength
		{
			get { return BonusNumList.Count; }
		}
	}
}
