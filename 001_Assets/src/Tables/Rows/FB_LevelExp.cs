using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LevelExp table (002_Lib/Resources/Tables/FB_LevelExp.txt), filled by column name.</summary>
	public class FB_LevelExp
	{
		public long Exp;
		public int Level;
	}
}
