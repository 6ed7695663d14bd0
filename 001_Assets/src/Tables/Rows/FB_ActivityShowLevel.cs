using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ActivityShowLevel table (002_Lib/Resources/Tables/FB_ActivityShowLevel.txt), filled by column name.</summary>
	public class FB_ActivityShowLevel
	{
		public int Id;
		public int Exp;
		public int HpMax;
		public int PMAttack;
		public int PMDefence;
	}
}
