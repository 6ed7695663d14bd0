using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the BloodBase table (002_Lib/Resources/Tables/FB_BloodBase.txt), filled by column name.</summary>
	public class FB_BloodBase
	{
		public int Attack;
		public int Defence;
		public int Exp;
		public int HP;
	}
}
