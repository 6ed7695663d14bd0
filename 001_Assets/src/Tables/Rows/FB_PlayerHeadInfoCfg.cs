using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayerHeadInfoCfg table (002_Lib/Resources/Tables/FB_PlayerHeadInfoCfg.txt), filled by column name.</summary>
	public class FB_PlayerHeadInfoCfg
	{
		public int Height;
	}
}
