/*
 * Row holder with id, name and item fields plus three int list columns; each list has an index
 * getter and a Length property returning its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeJobPhase table (002_Lib/Resources/Tables/FB_ChangeJobPhase.txt), filled by column name.</summary>
	public class FB_ChangeJobPhase
	{
		public int ID;
		/// <summary>
		/// Unlike the int ID, this column is held as a string.
		/// </summary>
		public string DictID;
		public int EndMissionID;
		public int ItemID;
		public string Name;
		/// <summary>
		/// The lengths of the three lists are independent.
		/// </summary>
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> MissionList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		public int GetAttrValueList(int index)
		{
			return AttrValueList[index];
		}

		public int AttrValueListLength
		{
			get { return AttrValueList.Count; }
		}

		public int GetMissionList(int index)
		{
			return MissionList[index];
		}

		public int MissionListLength
		{
			get { return MissionList.Count; }
		}
	}
}
