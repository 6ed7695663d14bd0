/*
 * Holds one row of integers and two attribute lists. Each getter returns the element at the given
 * index, so callers loop from 0 to the matching Length minus 1.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PetBase table (002_Lib/Resources/Tables/FB_PetBase.txt), filled by column name.</summary>
	public class FB_PetBase
	{
		public int ItemID;
		public int Exp;
		public int Level;
		public int MoneyType;
		public int Step;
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
