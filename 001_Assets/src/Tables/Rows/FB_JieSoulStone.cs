/*
 * Stores an id, an item id, a level and two integer lists, AttrIDList and AttrList. Each list is
 * read by index and measured by a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JieSoulStone table (002_Lib/Resources/Tables/FB_JieSoulStone.txt), filled by column name.</summary>
	public class FB_JieSoulStone
	{
		public int Id;
		public int ItemID;
		public int Level;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrList = new List<int>();

		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

		/// <summary>
		/// An index out of range throws, and AttrListLength is not checked against
		/// AttrIDListLength.
		/// </summary>
		public int GetAttrList(int index)
		{
			return AttrList[index];
		}

		public int AttrListLength
		{
			get { return AttrList.Count; }
		}
	}
}
