using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChangeMenPaiCondition table (002_Lib/Resources/Tables/FB_ChangeMenPaiCondition.txt), filled by column name.</summary>
	public class FB_ChangeMenPaiCondition
	{
		public int ID;
		public int Param;
		public int Type;
	}
}
