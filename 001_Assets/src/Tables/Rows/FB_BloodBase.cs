using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodBase table (002_Lib/Resources/Tables/FB_BloodBase.txt), filled by column name.</summary>
	public class FB_BloodBase
	{
		public long Attack;
		public long Defence;
		public int Exp;
		public long HP;
	}
}
