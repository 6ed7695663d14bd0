using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CloseUpShot table (002_Lib/Resources/Tables/FB_CloseUpShot.txt), filled by column name.</summary>
	public class FB_CloseUpShot
	{
		public float Time;
	}
}
