using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarSoulLevel table (002_Lib/Resources/Tables/FB_StarSoulLevel.txt), filled by column name.</summary>
	public class FB_StarSoulLevel
	{
		public int AttackValue;
	}
}
