/*
 * Carries one level-up row as public fields, with AddPropertyIDList and AddPropertyValueList read
 * by index through Get methods and sized through Length properties that return each list's Count.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ShenZhiJingItemLevelUp table (002_Lib/Resources/Tables/FB_ShenZhiJingItemLevelUp.txt), filled by column name.</summary>
	public class FB_ShenZhiJingItemLevelUp
	{
		public int CostItemId;
		public int SkillID;
		public int UnlockId;
		public int CostItemNum;
		public int HuaShenLevelLimit;
		public int Level;
		public int LevelUpType;
		public int SkillLevel;
		public int UnlockNextSkillLevel;
		public int UnlockValue;
		public List<int> AddPropertyIDList = new List<int>();
		/// <summary>
		/// Read by the same index as AddPropertyIDList; no check here keeps the two Counts equal.
		/// </summary>
		public List<int> AddPropertyValueList = new List<int>();

		public int GetAddPropertyIDList(int index)
		{
			return AddPropertyIDList[index];
		}

		public int AddPropertyIDListLength
		{
			get { return AddPropertyIDList.Count; }
		}

		public int GetAddPropertyValueList(int index)
		{
			return AddPropertyValueList[index];
		}

		public int AddPropertyValueListLength
		{
			get { return AddPropertyValueList.Count; }
		}
	}
}
