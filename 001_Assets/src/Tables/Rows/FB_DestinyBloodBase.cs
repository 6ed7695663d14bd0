using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the DestinyBloodBase table (002_Lib/Resources/Tables/FB_DestinyBloodBase.txt), filled by column name.</summary>
	public class FB_DestinyBloodBase
	{
		public int ID;
		public int BloodPossessedId;
		public string Name;
	}
}
