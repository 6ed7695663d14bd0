/*
 * Stores an id, cost type fields, a long CostValue and two integer attribute lists, each with an
 * index getter and a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the JiLingWuHunLevelUp table (002_Lib/Resources/Tables/FB_JiLingWuHunLevelUp.txt), filled by column name.</summary>
	public class FB_JiLingWuHunLevelUp
	{
		public int Id;
		public int CostType;
		/// <summary>
		/// Declared long while the cost type fields are int, so it can go above 2,147,483,647.
		/// </summary>
		public long CostValue;
		public int RealityCostType;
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
