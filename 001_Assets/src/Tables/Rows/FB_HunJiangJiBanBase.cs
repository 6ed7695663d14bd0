/*
 * Stores an id, a name, a quality and three integer lists. Each list has a Get method that indexes
 * it and a Length property that returns its Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangJiBanBase table (002_Lib/Resources/Tables/FB_HunJiangJiBanBase.txt), filled by column name.</summary>
	public class FB_HunJiangJiBanBase
	{
		public int ID;
		public string Name;
		public int Quality;
		public List<int> HunJiangIDList = new List<int>();
		public List<int> ShangZhenAttrValList = new List<int>();
		public List<int> SkillIDList = new List<int>();

		/// <summary>
		/// Valid indexes run from 0 to HunJiangIDListLength - 1; with three entries, 0 to 2 work
		/// and 3 throws ArgumentOutOfRangeException.
		/// </summary>
		public int GetHunJiangIDList(int index)
		{
			return HunJiangIDList[index];
		}

		public int HunJiangIDListLength
		{
			get { return HunJiangIDList.Count; }
		}

		public int GetShangZhenAttrValList(int index)
		{
			return ShangZhenAttrValList[index];
		}

		public int ShangZhenAttrValListLength
		{
			get { return ShangZhenAttrValList.Count; }
		}

		public int GetSkillIDList(int index)
		{
			return SkillIDList[index];
		}

		public int SkillIDListLength
		{
			get { return SkillIDList.Count; }
		}
	}
}
