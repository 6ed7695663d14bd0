using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the LevelSealBase table (002_Lib/Resources/Tables/FB_LevelSealBase.txt), filled by column name.</summary>
	public class FB_LevelSealBase
	{
		public int ID;
		public int LevelLimit;
	}
}
