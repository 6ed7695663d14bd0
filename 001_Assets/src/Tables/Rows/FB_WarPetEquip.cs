/*
 * Stores one row of nine scalar columns and two int lists, AttrIdList and AttrValueList, each read
 * by index and sized by Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetEquip table (002_Lib/Resources/Tables/FB_WarPetEquip.txt), filled by column name.</summary>
	public class FB_WarPetEquip
	{
		public int ID;
		public int Component;
		public int Exp;
		public int Icon;
		public int MaxStar;
		public string Name;
		public int Quality;
		public int Star;
		public string Tips;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();

		/// <summary>
		/// AttrIdList and AttrValueList are not length-checked together, so bound a shared index by
		/// both lengths.
		/// </summary>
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
