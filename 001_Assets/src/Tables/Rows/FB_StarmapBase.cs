/*
 * Holds one row with two parallel sets of attribute fields, Attribute1 and Attribute2, each with
 * an id, min, max, value and power value. It also holds flags, text and RequireIDList, which is
 * read by index through GetRequireIDList and sized by RequireIDListLength.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarmapBase table (002_Lib/Resources/Tables/FB_StarmapBase.txt), filled by column name.</summary>
	public class FB_StarmapBase
	{
		public int ID;
		public int Attribute1ID;
		public int Attribute2ID;
		public int NormalRandomID;
		public int PowerRandomID;
		public int SectionID;
		public int Attribute1MaxValue;
		public int Attribute1MinValue;
		public int Attribute1PowerValue;
		public int Attribute1Value;
		public int Attribute2MaxValue;
		public int Attribute2MinValue;
		public int Attribute2PowerValue;
		public int Attribute2Value;
		public bool IsBattle;
		public bool IsDoubleAttr;
		public string Name;
		public int PowerMax;
		public int Quality;
		public int RequireNum;
		public string Tips;
		public List<int> RequireIDList = new List<int>();

		/// <summary>
		/// An index outside 0 to RequireIDListLength minus one throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetRequireIDList(int index)
		{
			return RequireIDList[index];
		}

		public int RequireIDListLength
		{
			get { return RequireIDList.Count; }
		}
	}
}
