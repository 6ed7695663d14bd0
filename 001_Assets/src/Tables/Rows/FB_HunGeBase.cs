/*
 * Stores an item requirement, a name, an experience requirement and two integer attribute lists,
 * each with an index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunGeBase table (002_Lib/Resources/Tables/FB_HunGeBase.txt), filled by column name.</summary>
	public class FB_HunGeBase
	{
		public int NeedItemId;
		public string Name;
		/// <summary>
		/// Declared long, unlike the int fields beside it, so it can hold values above
		/// 2,147,483,647.
		/// </summary>
		public long NeedExp;
		public int NeedItemCount;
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
