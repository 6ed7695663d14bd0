using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the AreaCode table (002_Lib/Resources/Tables/FB_AreaCode.txt), filled by column name.</summary>
	public class FB_AreaCode
	{
		public int FrontNumber;
		public string Name;
	}
}
