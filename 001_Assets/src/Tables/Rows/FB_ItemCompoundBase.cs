/*
 * Stores integer and name fields and two integer requirement lists, each with an index getter and
 * a count property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ItemCompoundBase table (002_Lib/Resources/Tables/FB_ItemCompoundBase.txt), filled by column name.</summary>
	public class FB_ItemCompoundBase
	{
		public int ID;
		public int CompoundID;
		public int CompoundNum;
		public int CostType;
		public int CostValue;
		public int LevelVisible;
		public string Name;
		public int Rate;
		public int Type;
		public int WuHunCostType;
		public int WuHunCostValue;
		public List<int> RequireIDList = new List<int>();
		public List<int> RequireNumList = new List<int>();

		public int GetRequireIDList(int index)
		{
			return RequireIDList[index];
		}

		public int RequireIDListLength
		{
			get { return RequireIDList.Count; }
		}

		/// <summary>
		/// Nothing checks RequireNumListLength against RequireIDListLength, so loops that pair ids
		/// with numbers by index should stop at the smaller length.
		/// </summary>
		public int GetRequireNumList(int index)
		{
			return RequireNumList[index];
		}

		public int RequireNumListLength
		{
			get { return RequireNumList.Count; }
		}
	}
}
