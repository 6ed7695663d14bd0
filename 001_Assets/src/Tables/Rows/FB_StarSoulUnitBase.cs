/*
 * Holds one unit row of many id, flag and display fields plus four int lists: ExtSkillList,
 * ItemIdList, SkillList and UnLockParamList. Each list is read through a Get method that indexes
 * it directly and a Length property that returns its Count, so callers loop from 0 to Length minus
 * one. The lists start empty rather than null, so a Length read before any entries exist gives 0.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarSoulUnitBase table (002_Lib/Resources/Tables/FB_StarSoulUnitBase.txt), filled by column name.</summary>
	public class FB_StarSoulUnitBase
	{
		public int ID;
		public int CharSoulId;
		public int DescStrId;
		public int FakeObjId;
		public int GetPathId;
		public int GetPathStrId;
		public int JuHunItemId;
		public int RankFakeObjID;
		public int ShangZhenFakeObjID;
		public int ShopItemId;
		public int UnlockDescStrId;
		public int GetItemNum;
		public bool IsShowOnUI;
		public string ItemIcon;
		public int JuHunItemCount;
		public int MaxLevel;
		public string Name;
		public int OpenServerDay;
		public int Quality;
		public int Race;
		public string RaceIcon;
		public int UnLockAttr;
		public string UnLockModel;
		public int UnLockType;
		public List<int> ExtSkillList = new List<int>();
		public List<int> ItemIdList = new List<int>();
		public List<int> SkillList = new List<int>();
		public List<int> UnLockParamList = new List<int>();

		public int GetExtSkillList(int index)
		{
			return ExtSkillList[index];
		}

		public int ExtSkillListLength
		{
			get { return ExtSkillList.Count; }
		}

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0 to SkillListLength minus one;
		/// with 4 entries, 3 is the last valid index.
		/// </summary>
		public int GetSkillList(int index)
		{
			return SkillList[index];
		}

		public int SkillListLength
		{
			get { return SkillList.Count; }
		}

		public int GetUnLockParamList(int index)
		{
			return UnLockParamList[index];
		}

		public int UnLockParamListLength
		{
			get { return UnLockParamList.Count; }
		}
	}
}
