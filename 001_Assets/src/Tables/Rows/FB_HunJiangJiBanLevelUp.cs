/*
 * Stores an item cost, a star count, two integer attribute lists and one list of strings. Each
 * list has a Get-by-index method and a Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangJiBanLevelUp table (002_Lib/Resources/Tables/FB_HunJiangJiBanLevelUp.txt), filled by column name.</summary>
	public class FB_HunJiangJiBanLevelUp
	{
		public int ItemId;
		public int ItemCount;
		public int StarCount;
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<string> SkillDesList = new List<string>();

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

		/// <summary>
		/// Returns a string, while the getters above return ints; an index outside SkillDesList
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public string GetSkillDesList(int index)
		{
			return SkillDesList[index];
		}

		public int SkillDesListLength
		{
			get { return SkillDesList.Count; }
		}
	}
}
