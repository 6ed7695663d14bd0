using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the StarmapRandom table (002_Lib/Resources/Tables/FB_StarmapRandom.txt), filled by column name.</summary>
	public class FB_StarmapRandom
	{
		public int GroupsNum;
	}
}
