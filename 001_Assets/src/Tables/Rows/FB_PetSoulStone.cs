/*
 * Holds one row of integers and two lists, AttrIDList and AttrList. Each list has a getter that
 * indexes it and a Length property that reads its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PetSoulStone table (002_Lib/Resources/Tables/FB_PetSoulStone.txt), filled by column name.</summary>
	public class FB_PetSoulStone
	{
		public int Id;
		public int ItemID;
		public int Level;
		public int Type;
		public int UnlockLimit;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrList = new List<int>();

		/// <summary>
		/// Throws ArgumentOutOfRangeException for an index outside 0..AttrIDListLength-1, and an
		/// empty list rejects every index.
		/// </summary>
		public int GetAttrIDList(int index)
		{
			return AttrIDList[index];
		}

		public int AttrIDListLength
		{
			get { return AttrIDList.Count; }
		}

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
