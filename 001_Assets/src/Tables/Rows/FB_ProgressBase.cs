using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ProgressBase table (002_Lib/Resources/Tables/FB_ProgressBase.txt), filled by column name.</summary>
	public class FB_ProgressBase
	{
		public int ID;
		public int AnimationID;
		public float Duration;
		public string Icon;
		public string Text;
	}
}
