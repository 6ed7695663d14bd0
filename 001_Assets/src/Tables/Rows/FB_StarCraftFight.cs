/*
 * Holds only SpecialAttrList and SpecialAttrNumList, each read through a Get method that indexes
 * the list and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarCraftFight table (002_Lib/Resources/Tables/FB_StarCraftFight.txt), filled by column name.</summary>
	public class FB_StarCraftFight
	{
		public List<int> SpecialAttrList = new List<int>();
		/// <summary>
		/// Matched to SpecialAttrList by position; their Counts are not checked to agree.
		/// </summary>
		public List<int> SpecialAttrNumList = new List<int>();

		public int GetSpecialAttrList(int index)
		{
			return SpecialAttrList[index];
		}

		public int SpecialAttrListLength
		{
			get { return SpecialAttrList.Count; }
		}

		public int GetSpecialAttrNumList(int index)
		{
			return SpecialAttrNumList[index];
		}

		public int SpecialAttrNumListLength
		{
			get { return SpecialAttrNumList.Count; }
		}
	}
}
