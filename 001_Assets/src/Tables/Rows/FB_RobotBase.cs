using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the RobotBase table (002_Lib/Resources/Tables/FB_RobotBase.txt), filled by column name.</summary>
	public class FB_RobotBase
	{
		public int RoleId;
		public int MaxRobotCombat;
		public int MinRobotCombat;
	}
}
