/*
 * Keeps one row as thirteen scalar columns, among them two bools and three strings, plus two int
 * lists read by index getters and Count-backed lengths.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the TitleBase table (002_Lib/Resources/Tables/FB_TitleBase.txt), filled by column name.</summary>
	public class FB_TitleBase
	{
		public int ID;
		public int AtlasId;
		public int DescribeStrID;
		public int GetWayStrID;
		public int TitleClassID;
		public string EffectName;
		public string Icon;
		public bool IsShowAfterGetting;
		public bool IsVip;
		public int Link;
		public string Name;
		public int Quality;
		public int Type;
		public List<int> OwnAttrIDList = new List<int>();
		public List<int> OwnAttrValueList = new List<int>();

		/// <summary>
		/// OwnAttrIDList and OwnAttrValueList keep separate lengths, and nothing here makes them
		/// equal, so bound a shared index by both.
		/// </summary>
		public int GetOwnAttrIDList(int index)
		{
			return OwnAttrIDList[index];
		}

		public int OwnAttrIDListLength
		{
			get { return OwnAttrIDList.Count; }
		}

		public int GetOwnAttrValueList(int index)
		{
			return OwnAttrValueList[index];
		}

		public int OwnAttrValueListLength
		{
			get { return OwnAttrValueList.Count; }
		}
	}
}
