using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Sounds table (002_Lib/Resources/Tables/FB_Sounds.txt), filled by column name.</summary>
	public class FB_Sounds
	{
		public float FadeInTime;
		public float FadeOutTime;
		public string FullPathName;
	}
}
