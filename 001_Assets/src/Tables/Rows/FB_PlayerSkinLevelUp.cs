using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the PlayerSkinLevelUp table (002_Lib/Resources/Tables/FB_PlayerSkinLevelUp.txt), filled by column name.</summary>
	public class FB_PlayerSkinLevelUp
	{
		public float Exp;
	}
}
