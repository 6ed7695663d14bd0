using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AttributeLess table (002_Lib/Resources/Tables/FB_AttributeLess.txt), filled by column name.</summary>
	public class FB_AttributeLess
	{
		public int Attack;
		public int CombatPower;
		public int Defence;
	}
}
