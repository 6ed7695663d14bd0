/*
 * Holds one item row (id, path id, exp, icon, max level, name, quality) plus two integer lists,
 * each read by index through a Get method with a matching Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the XingHunItemBase table (002_Lib/Resources/Tables/FB_XingHunItemBase.txt), filled by column name.</summary>
	public class FB_XingHunItemBase
	{
		public int Id;
		public int GetPathId;
		public int Component;
		public int Exp;
		public string Icon;
		public int MaxLevel;
		public string Name;
		public int Quality;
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

		/// <summary>
		/// An out-of-range index throws ArgumentOutOfRangeException from List.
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
