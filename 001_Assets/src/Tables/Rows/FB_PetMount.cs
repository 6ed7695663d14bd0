/*
 * Holds one mount row of ids, flags and strings, plus one integer list read through
 * GetBattleSkillList and BattleSkillListLength. Strings default to null and bools to false until
 * assigned.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PetMount table (002_Lib/Resources/Tables/FB_PetMount.txt), filled by column name.</summary>
	public class FB_PetMount
	{
		public int Id;
		public int DescStrId;
		public int FakeObjID;
		public int ModelID;
		public int RankFakeObjID;
		public int UnlockDescStrId;
		public int AvatarDesc;
		public int AvatarExp;
		public bool FlyMount;
		public string Icon;
		public bool IsActiveShow;
		public bool IsShowOnUI;
		public string Name;
		public string NameSprite;
		public int OpenServerDay;
		public int UnLockParam;
		public int UnLockParamSec;
		public int UnLockType;
		/// <summary>
		/// Stored as a string, not an int, so any numeric use needs parsing first.
		/// </summary>
		public string UnlockStep;
		public List<int> BattleSkillList = new List<int>();

		public int GetBattleSkillList(int index)
		{
			return BattleSkillList[index];
		}

		public int BattleSkillListLength
		{
			get { return BattleSkillList.Count; }
		}
	}
}
