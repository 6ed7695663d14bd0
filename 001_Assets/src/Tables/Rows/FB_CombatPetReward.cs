/*
 * Holds one reward row as four int columns and two int lists, bonus indexes and star limits. Each
 * list is read by index, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CombatPetReward table (002_Lib/Resources/Tables/FB_CombatPetReward.txt), filled by column name.</summary>
	public class FB_CombatPetReward
	{
		public int ID;
		public int DicId;
		public int FakeObjectId;
		public int PassReward;
		public List<int> BonusIndexList = new List<int>();
		public List<int> StarLimitList = new List<int>();

		/// <summary>
		/// Valid for index 0 to BonusIndexListLength - 1; when the list has no entries, every index
		/// throws.
		/// </summary>
		public int GetBonusIndexList(int index)
		{
			return BonusIndexList[index];
		}

		public int BonusIndexListLength
		{
			get { return BonusIndexList.Count; }
		}

		public int GetStarLimitList(int index)
		{
			return StarLimitList[index];
		}

		public int StarLimitListLength
		{
			get { return StarLimitList.Count; }
		}
	}
}
