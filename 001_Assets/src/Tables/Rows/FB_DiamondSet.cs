/*
 * Holds one row with a slot count, two VIP unlock levels, and three int lists: ShenZhuang unlock
 * levels, slot types and GodWord unlock levels. Each list is read by index, and its Length
 * property gives its size.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DiamondSet table (002_Lib/Resources/Tables/FB_DiamondSet.txt), filled by column name.</summary>
	public class FB_DiamondSet
	{
		/// <summary>
		/// SlotNum is a plain column that nothing here ties to SlotTypeListLength, so code that
		/// reads slot types by index should bound the index by the list's length.
		/// </summary>
		public int SlotNum;
		public int UnlockGodVIP7Level;
		public int UnlockGodVIPLevel;
		public List<int> ShenZhuangUnLockLevelList = new List<int>();
		public List<int> SlotTypeList = new List<int>();
		public List<int> UnlockGodWordLevelList = new List<int>();

		public int GetShenZhuangUnLockLevelList(int index)
		{
			return ShenZhuangUnLockLevelList[index];
		}

		public int ShenZhuangUnLockLevelListLength
		{
			get { return ShenZhuangUnLockLevelList.Count; }
		}

		public int GetSlotTypeList(int index)
		{
			return SlotTypeList[index];
		}

		public int SlotTypeListLength
		{
			get { return SlotTypeList.Count; }
		}

		public int GetUnlockGodWordLevelList(int index)
		{
			return UnlockGodWordLevelList[index];
		}

		public int UnlockGodWordLevelListLength
		{
			get { return UnlockGodWordLevelList.Count; }
		}
	}
}
