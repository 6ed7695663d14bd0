/*
 * Holds one row of many scalar fields plus DelNumList, DelTypeList and TheurgyReplaceIDList. Each
 * list is read through a Get method that indexes it and a Length property that returns its Count.
 * The lists start empty instead of null, so on a row whose list got no entries, Length returns 0
 * and an index loop over it does nothing.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SkillEx table (002_Lib/Resources/Tables/FB_SkillEx.txt), filled by column name.</summary>
	public class FB_SkillEx
	{
		public int BaseId;
		public int CDTimeId;
		public int NextSkillExId;
		public int SatrtMotionId;
		public int ShowTipId;
		public int SkillExID;
		public int SkillTipId;
		public int TheurgyUpID;
		public int AttackFlyRange;
		public int AttackFlyRate;
		public int AttackFlyTime;
		public string BigSkillTex;
		public bool CanUseInNotIdle;
		public int Forced;
		public int HitEffect;
		public string Icon;
		public bool IsBlood;
		public bool IsPuGong;
		public bool IsShenTong;
		public bool IsUsePassive;
		public bool IsXingHunSkill;
		public string Name;
		public int Priority;
		/// <summary>
		/// A float, unlike the int fields around it, so fractional values are kept.
		/// </summary>
		public float Radius;
		public string SkillDesc;
		public string SkillType;
		public string TheurgyDesc;
		public string TheurgyVerse;
		public List<int> DelNumList = new List<int>();
		/// <summary>
		/// Read in step with DelNumList by index; no check here keeps the two Counts equal.
		/// </summary>
		public List<int> DelTypeList = new List<int>();
		public List<int> TheurgyReplaceIDList = new List<int>();

		public int GetDelNumList(int index)
		{
			return DelNumList[index];
		}

		public int DelNumListLength
		{
			get { return DelNumList.Count; }
		}

		public int GetDelTypeList(int index)
		{
			return DelTypeList[index];
		}

		public int DelTypeListLength
		{
			get { return DelTypeList.Count; }
		}

		public int GetTheurgyReplaceIDList(int index)
		{
			return TheurgyReplaceIDList[index];
		}

		public int TheurgyReplaceIDListLength
		{
			get { return TheurgyReplaceIDList.Count; }
		}
	}
}
