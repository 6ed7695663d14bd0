/*
 * Holds one row's ID and MinLevel with an attribute id list and an attribute value list; each
 * getter indexes its list directly and each Length property returns that list's Count, which is 0
 * until entries are added.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipSlotResonance table (002_Lib/Resources/Tables/FB_EquipSlotResonance.txt), filled by column name.</summary>
	public class FB_EquipSlotResonance
	{
		public int ID;
		public int MinLevel;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();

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
	}
}
