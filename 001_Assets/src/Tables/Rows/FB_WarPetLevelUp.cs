/*
 * Stores one int column, PetExp, and two int lists read by index getters and Count-backed Length
 * properties.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WarPetLevelUp table (002_Lib/Resources/Tables/FB_WarPetLevelUp.txt), filled by column name.</summary>
	public class FB_WarPetLevelUp
	{
		public int PetExp;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValList = new List<int>();

		/// <summary>
		/// The list starts empty, so until it is filled AttrIdListLength is 0 and every call
		/// throws.
		/// </summary>
		public int GetAttrIdList(int index)
		{
			return AttrIdList[index];
		}

		public int AttrIdListLength
		{
			get { return AttrIdList.Count; }
		}

		public int GetAttrValList(int index)
		{
			return AttrValList[index];
		}

		public int AttrValListLength
		{
			get { return AttrValList.Count; }
		}
	}
}
