using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the WingExtraModelPoint table (002_Lib/Resources/Tables/FB_WingExtraModelPoint.txt), filled by column name.</summary>
	public class FB_WingExtraModelPoint
	{
		public int BindPoint;
		public string MountModel;
		public float PosX;
		public float PosY;
		public float PosZ;
		public float RotaX;
		public float RotaY;
		public float RotaZ;
		public float Scale;
	}
}
