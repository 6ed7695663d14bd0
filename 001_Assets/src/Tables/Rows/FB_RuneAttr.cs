/*
 * Holds one rune row: integer ids, exp, type and three skill values, plus four integer attribute
 * lists. Each list has an index getter and a count property that wrap it directly. No member here
 * computes from the values; callers combine them.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RuneAttr table (002_Lib/Resources/Tables/FB_RuneAttr.txt), filled by column name.</summary>
	public class FB_RuneAttr
	{
		public int ID;
		public int PassiveSkillID;
		/// <summary>
		/// UnLockTowerId and UnlockTowID are distinct fields, so changing one leaves the other as
		/// it was.
		/// </summary>
		public int UnLockTowerId;
		public int UnlockTowID;
		public int Exp;
		public int Length;
		public int LevelupType;
		public int RuneSkillBaseValue;
		public int RuneSkillJieValue;
		public int RuneSkillLevelValue;
		public int RuneType;
		/// <summary>
		/// The four attribute lists start empty and are filled independently, so a shared position
		/// is valid only below the smallest of their lengths.
		/// </summary>
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueIncList = new List<int>();
		public List<int> AttrValueJieIncList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when index is at or past AttrValueIncListLength.
		/// </summary>
		public int GetAttrValueIncList(int index)
		{
			return AttrValueIncList[index];
		}

		public int AttrValueIncListLength
		{
			get { return AttrValueIncList.Count; }
		}

		public int GetAttrValueJieIncList(int index)
		{
			return AttrValueJieIncList[index];
		}

		public int AttrValueJieIncListLength
		{
			get { return AttrValueJieIncList.Count; }
		}

		/// <summary>
		/// With four base values stored, indices 0 to 3 work and 4 throws.
		/// </summary>
		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}
	}
}
