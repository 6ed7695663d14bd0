using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the Vehicle table (002_Lib/Resources/Tables/FB_Vehicle.txt), filled by column name.</summary>
	public class FB_Vehicle
	{
		public int RoleBaseId;
		public float CamDis;
		public float CamXAngle;
		public int CamYAngel;
		public bool CanBattle;
		public bool CanFly;
		public bool CanQuit;
		public int ExistTime;
	}
}
