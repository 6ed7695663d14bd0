using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarryTitleBase table (002_Lib/Resources/Tables/FB_MarryTitleBase.txt), filled by column name.</summary>
	public class FB_MarryTitleBase
	{
		public int ID;
		public int TargetStep;
	}
}
