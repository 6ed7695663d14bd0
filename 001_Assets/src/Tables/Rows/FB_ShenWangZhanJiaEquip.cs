/*
 * Holds one equipment row of ints and strings plus AttrIdList and AttrValueList, both created
 * empty with index getters and Count-based lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenWangZhanJiaEquip table (002_Lib/Resources/Tables/FB_ShenWangZhanJiaEquip.txt), filled by column name.</summary>
	public class FB_ShenWangZhanJiaEquip
	{
		public int ID;
		public int Component;
		public int Exp;
		public int ExpType;
		/// <summary>
		/// Icon and Name stay null until the row is filled.
		/// </summary>
		public string Icon;
		public string Name;
		public int PassiveSkill;
		public int Quality;
		public int Stage;
		/// <summary>
		/// Nothing here keeps the two attribute lists the same length.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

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
