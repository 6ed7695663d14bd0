using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the QuickChangeEquip table (002_Lib/Resources/Tables/FB_QuickChangeEquip.txt), filled by column name.</summary>
	public class FB_QuickChangeEquip
	{
		public int ID;
		public string Name;
		public int Type;
		public int UnLockType;
	}
}
