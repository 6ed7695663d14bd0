/*
 * Holds one row: ID, PayItemID, a bool IsLevelHundred, PayItem, and two integer lists,
 * AttributeIDList and AttributeValueList, each with a getter and a count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MaiDianPart table (002_Lib/Resources/Tables/FB_MaiDianPart.txt), filled by column name.</summary>
	public class FB_MaiDianPart
	{
		public int ID;
		public int PayItemID;
		public bool IsLevelHundred;
		public int PayItem;
		public List<int> AttributeIDList = new List<int>();
		public List<int> AttributeValueList = new List<int>();

		public int GetAttributeIDList(int index)
		{
			return AttributeIDList[index];
		}

		public int AttributeIDListLength
		{
			get { return AttributeIDList.Count; }
		}

		/// <summary>
		/// Reads AttributeValueList directly; an index at or past AttributeValueListLength throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int GetAttributeValueList(int index)
		{
			return AttributeValueList[index];
		}

		public int AttributeValueListLength
		{
			get { return AttributeValueList.Count; }
		}
	}
}
