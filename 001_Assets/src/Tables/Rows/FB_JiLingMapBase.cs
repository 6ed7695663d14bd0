/*
 * Stores id, index and name fields and two integer item lists, each with an index getter and a
 * count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingMapBase table (002_Lib/Resources/Tables/FB_JiLingMapBase.txt), filled by column name.</summary>
	public class FB_JiLingMapBase
	{
		public int ID;
		public int DoubleRewIndex;
		public int MaPexplain;
		public string Name;
		public List<int> ItemIdList = new List<int>();
		public List<int> ItemNumList = new List<int>();

		public int GetItemIdList(int index)
		{
			return ItemIdList[index];
		}

		public int ItemIdListLength
		{
			get { return ItemIdList.Count; }
		}

		/// <summary>
		/// An index that is valid for ItemIdList can still throw here if this list is shorter.
		/// </summary>
		public int GetItemNumList(int index)
		{
			return ItemNumList[index];
		}

		public int ItemNumListLength
		{
			get { return ItemNumList.Count; }
		}
	}
}
