using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Animation table (002_Lib/Resources/Tables/FB_Animation.txt), filled by column name.</summary>
	public class FB_Animation
	{
		public int NextAnimId;
		public int SoundID;
		public int UISpecialHideId;
		public string AinmName;
		public int CloseUpShot;
	}
}
