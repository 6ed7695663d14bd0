using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the GuildFoodBox table (002_Lib/Resources/Tables/FB_GuildFoodBox.txt), filled by column name.</summary>
	public class FB_GuildFoodBox
	{
		public int Foods;
	}
}
