using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the MarrySceneInfo table (002_Lib/Resources/Tables/FB_MarrySceneInfo.txt), filled by column name.</summary>
	public class FB_MarrySceneInfo
	{
		public int ID;
		public int EndTime;
		public int StartTime;
	}
}
