/*
 * Holds one row of ids, an icon, sort and logic values, and three int lists: AttrIdList,
 * AttrValueList and ParamList. Each list is read through a Get method that indexes it and a Length
 * property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StrengthenBase table (002_Lib/Resources/Tables/FB_StrengthenBase.txt), filled by column name.</summary>
	public class FB_StrengthenBase
	{
		public int ID;
		public int ActiveID;
		public int FunctionID;
		public int StrDictID;
		public int UIID;
		public int GoalNum;
		public string Icon;
		public int SortLevel;
		public int UseLogic;
		public List<int> AttrIdList = new List<int>();
		/// <summary>
		/// Paired with AttrIdList by position; nothing here checks that the two Counts agree.
		/// </summary>
		public List<int> AttrValueList = new List<int>();
		public List<int> ParamList = new List<int>();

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

		public int GetParamList(int index)
		{
			return ParamList[index];
		}

		public int ParamListLength
		{
			get { return ParamList.Count; }
		}
	}
}
