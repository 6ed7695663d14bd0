/*
 * Stores one row's attribute add, equip type, level and stone type alongside four int lists,
 * attribute ids, attribute values, level-up item counts and level-up item ids, each read by index
 * and sized by its Length property.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipSetStone table (002_Lib/Resources/Tables/FB_EquipSetStone.txt), filled by column name.</summary>
	public class FB_EquipSetStone
	{
		public int AttrAdd;
		public int EquipType;
		public int Level;
		public int StoneType;
		public List<int> AttrIDList = new List<int>();
		public List<int> AttrValueList = new List<int>();
		public List<int> LevelUpItemCountList = new List<int>();
		public List<int> LevelUpItemIdList = new List<int>();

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

		/// <summary>
		/// Nothing in this class ties LevelUpItemCountList to LevelUpItemIdList, so a loop reading
		/// both by one index should stay below the smaller of their two Length values.
		/// </summary>
		public int GetLevelUpItemCountList(int index)
		{
			return LevelUpItemCountList[index];
		}

		public int LevelUpItemCountListLength
		{
			get { return LevelUpItemCountList.Count; }
		}

		public int GetLevelUpItemIdList(int index)
		{
			return LevelUpItemIdList[index];
		}

		public int LevelUpItemIdListLength
		{
			get { return LevelUpItemIdList.Count; }
		}
	}
}
