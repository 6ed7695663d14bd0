using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildPresent table (002_Lib/Resources/Tables/FB_GuildPresent.txt), filled by column name.</summary>
	public class FB_GuildPresent
	{
		public int AttrID;
		public string IconPath;
		public string Name;
	}
}
