using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the NPCSounds table (002_Lib/Resources/Tables/FB_NPCSounds.txt), filled by column name.</summary>
	public class FB_NPCSounds
	{
		public int SoundID;
	}
}
