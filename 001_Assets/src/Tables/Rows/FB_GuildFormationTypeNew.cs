using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildFormationTypeNew table (002_Lib/Resources/Tables/FB_GuildFormationTypeNew.txt), filled by column name.</summary>
	public class FB_GuildFormationTypeNew
	{
		public int FormationDesc;
		public string Icon;
		public int LevelLimit;
		public string Name;
	}
}
