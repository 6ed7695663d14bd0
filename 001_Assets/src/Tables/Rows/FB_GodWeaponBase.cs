/*
 * Holds one row's ID, name and order with three int lists of item ids, passive skill ids and
 * unlock levels, each exposed through an index getter and a Length property that returns the
 * list's Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GodWeaponBase table (002_Lib/Resources/Tables/FB_GodWeaponBase.txt), filled by column name.</summary>
	public class FB_GodWeaponBase
	{
		public int ID;
		public string Name;
		public int Order;
		public List<int> ItemIDList = new List<int>();
		public List<int> PassiveSkillIdList = new List<int>();
		public List<int> UnlockLevelList = new List<int>();

		public int GetItemIDList(int index)
		{
			return ItemIDList[index];
		}

		public int ItemIDListLength
		{
			get { return ItemIDList.Count; }
		}

		public int GetPassiveSkillIdList(int index)
		{
			return PassiveSkillIdList[index];
		}

		public int PassiveSkillIdListLength
		{
			get { return PassiveSkillIdList.Count; }
		}

		/// <summary>
		/// Reads UnlockLevelList directly, so callers must keep the index below
		/// UnlockLevelListLength.
		/// </summary>
		public int GetUnlockLevelList(int index)
		{
			return UnlockLevelList[index];
		}

		public int UnlockLevelListLength
		{
			get { return UnlockLevelList.Count; }
		}
	}
}
