using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PackageUnlock table (002_Lib/Resources/Tables/FB_PackageUnlock.txt), filled by column name.</summary>
	public class FB_PackageUnlock
	{
		public int ItemID;
		public int ItemNum;
		public int RequireType;
		public int RequireValue;
	}
}
