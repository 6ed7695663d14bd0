/*
 * Holds an id, two strings and three int lists. Each list is created empty and is read through an
 * index getter and a length property that returns Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the SevenStartBase table (002_Lib/Resources/Tables/FB_SevenStartBase.txt), filled by column name.</summary>
	public class FB_SevenStartBase
	{
		public int Id;
		public string Name;
		public string NameSprite;
		/// <summary>
		/// PassiveSkillList, PassiveValueAddList and PassiveValueBaseList are separate lists, and
		/// nothing here keeps their counts equal, so one index may be valid in one list and throw
		/// in another.
		/// </summary>
		public List<int> PassiveSkillList = new List<int>();
		public List<int> PassiveValueAddList = new List<int>();
		public List<int> PassiveValueBaseList = new List<int>();

		public int GetPassiveSkillList(int index)
		{
			return PassiveSkillList[index];
		}

		public int PassiveSkillListLength
		{
			get { return PassiveSkillList.Count; }
		}

		public int GetPassiveValueAddList(int index)
		{
			return PassiveValueAddList[index];
		}

		public int PassiveValueAddListLength
		{
			get { return PassiveValueAddList.Count; }
		}

		public int GetPassiveValueBaseList(int index)
		{
			return PassiveValueBaseList[index];
		}

		public int PassiveValueBaseListLength
		{
			get { return PassiveValueBaseList.Count; }
		}
	}
}
