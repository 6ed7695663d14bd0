/*
 * Row holder with scalar cost and name fields and three int list columns; each list has a Get
 * method that indexes it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodMix table (002_Lib/Resources/Tables/FB_BloodMix.txt), filled by column name.</summary>
	public class FB_BloodMix
	{
		public int ID;
		public int CostItemID;
		public int NameIconId;
		public int CostItemCount;
		public string Name;
		/// <summary>
		/// Each list starts empty and their lengths are not kept equal, so check the matching
		/// Length before indexing.
		/// </summary>
		public List<int> FakeobjIdList = new List<int>();
		public List<int> LevelUpConditionValueList = new List<int>();
		public List<int> PassiveSkillList = new List<int>();

		public int GetFakeobjIdList(int index)
		{
			return FakeobjIdList[index];
		}

		public int FakeobjIdListLength
		{
			get { return FakeobjIdList.Count; }
		}

		public int GetLevelUpConditionValueList(int index)
		{
			return LevelUpConditionValueList[index];
		}

		public int LevelUpConditionValueListLength
		{
			get { return LevelUpConditionValueList.Count; }
		}

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}
	}
}
