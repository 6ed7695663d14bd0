/*
 * Holds one row with a level, an open flag, cost and type ints, and attribute ids beside attribute
 * values. Each list is read by index, and its Length property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DiamondBase table (002_Lib/Resources/Tables/FB_DiamondBase.txt), filled by column name.</summary>
	public class FB_DiamondBase
	{
		public int Id;
		public int DiamondLevel;
		public bool IsOpen;
		public int MoneyConsume;
		public int MountType;
		public int SetType;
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
		/// AttributeValueListLength is read on its own, so a loop that pairs ids with values should
		/// bound i by both Length properties.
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
