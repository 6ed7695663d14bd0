using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LevelSealAddExpRate table (002_Lib/Resources/Tables/FB_LevelSealAddExpRate.txt), filled by column name.</summary>
	public class FB_LevelSealAddExpRate
	{
		public int EpxAttr;
	}
}
