using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the CharWing table (002_Lib/Resources/Tables/FB_CharWing.txt), filled by column name.</summary>
	public class FB_CharWing
	{
		public string AnimPath;
		public string BindPoint;
		public string Dummy;
		public string MountModel;
		public float ScaleX;
		public float ScaleY;
		public float ScaleZ;
		public int UIModel;
	}
}
