using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the ChatRobotBase table (002_Lib/Resources/Tables/FB_ChatRobotBase.txt), filled by column name.</summary>
	public class FB_ChatRobotBase
	{
		public int LimitMissionID;
		public int LimitLevel;
	}
}
