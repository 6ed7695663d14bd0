/*
 * Holds one row of scalar fields and four integer lists, each paired with an index getter and a
 * count property; reading an index at or past a list's count throws ArgumentOutOfRangeException.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JuHunAttr table (002_Lib/Resources/Tables/FB_JuHunAttr.txt), filled by column name.</summary>
	public class FB_JuHunAttr
	{
		public int ID;
		public int Exp;
		public string IconSpriteName;
		public int LevelupType;
		public int MaxLevel;
		public int Type;
		/// <summary>
		/// AttrIDList, AttrValueIncList, AttrValueIncRangeList and AttrValueList start as empty
		/// lists and are sized independently; nothing here enforces equal lengths.
		/// </summary>
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueIncList = new List<int>();
		public List<int> AttrValueIncRangeList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		public int GetAttrValueIncList(int index)
		{
			return AttrValueIncList[index];
		}

		public int AttrValueIncListLength
		{
			get { return AttrValueIncList.Count; }
		}

		/// <summary>
		/// Like the other getters, returns the element as stored, with no bounds check beyond the
		/// list's own.
		/// </summary>
		public int GetAttrValueIncRangeList(int index)
		{
			return AttrValueIncRangeList[index];
		}

		public int AttrValueIncRangeListLength
		{
			get { return AttrValueIncRangeList.Count; }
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
