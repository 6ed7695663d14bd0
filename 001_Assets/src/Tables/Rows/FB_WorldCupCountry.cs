using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WorldCupCountry table (002_Lib/Resources/Tables/FB_WorldCupCountry.txt), filled by column name.</summary>
	public class FB_WorldCupCountry
	{
		public string Icon;
		public string Name;
	}
}
