/*
 * Stores RmbId, limit and refresh values and two integer item lists, each with an index getter and
 * a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the IapGiftReward table (002_Lib/Resources/Tables/FB_IapGiftReward.txt), filled by column name.</summary>
	public class FB_IapGiftReward
	{
		public int RmbId;
		public int LimitValue;
		public int RefreshType;
		public List<int> ItemCountList = new List<int>();
		public List<int> ItemIdList = new List<int>();

		/// <summary>
		/// Index must be below ItemCountListLength; nothing checks that this length equals
		/// ItemIdListLength.
		/// </summary>
		public int GetItemCountList(int index)
		{
			return ItemCountList[index];
		}

		public int ItemCountListLength
		{
			get { return ItemCountList.Count; }
		}

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}
	}
}
