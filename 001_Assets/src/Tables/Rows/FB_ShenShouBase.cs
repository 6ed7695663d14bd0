/*
 * Holds an id, two strings and four int lists, each created empty and read through an index getter
 * and a Count-based length.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenShouBase table (002_Lib/Resources/Tables/FB_ShenShouBase.txt), filled by column name.</summary>
	public class FB_ShenShouBase
	{
		public int ID;
		public string Icon;
		public string Name;
		/// <summary>
		/// AttrIdList and AttrValueList are separate lists, and their counts are not checked
		/// against each other here.
		/// </summary>
		public List<int> AttrIdList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> EquipQualityList = new List<int>();
		public List<int> SkillList = new List<int>();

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

		public int GetEquipQualityList(int index)
		{
			return EquipQualityList[index];
		}

		public int EquipQualityListLength
		{
			get { return EquipQualityList.Count; }
		}

		/// <summary>
		/// Indexes SkillList directly, so an index at or past SkillListLength throws.
		/// </summary>
		public int GetSkillList(int index)
		{
			return SkillList[index];
		}

		public int SkillListLength
		{
			get { return SkillList.Count; }
		}
	}
}
