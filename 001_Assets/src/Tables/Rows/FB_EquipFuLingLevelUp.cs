using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the EquipFuLingLevelUp table (002_Lib/Resources/Tables/FB_EquipFuLingLevelUp.txt), filled by column name.</summary>
	public class FB_EquipFuLingLevelUp
	{
		public int UnlockId;
		public float AttrValue;
		public int MoneyNum;
		public int MoneyType;
		public int ShowLevel;
		public int Step;
		public int UnLockType;
	}
}
