/*
 * Carries one row's item, skill and star fields plus an attribute id list and an attribute value
 * list, each read through an index getter bounded by its Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipPartZhuHunBaoShi table (002_Lib/Resources/Tables/FB_EquipPartZhuHunBaoShi.txt), filled by column name.</summary>
	public class FB_EquipPartZhuHunBaoShi
	{
		public int ItemId;
		public int NextSkillStrId;
		public int PassiveSkillId;
		public bool IsStep;
		public int ItemCount;
		public int StarNeed;
		public int UnlockSkill;
		/// <summary>
		/// Both lists begin empty, so both Length properties return 0 for a row with no entries.
		/// </summary>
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
