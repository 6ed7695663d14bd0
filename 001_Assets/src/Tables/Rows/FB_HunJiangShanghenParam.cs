using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the HunJiangShanghenParam table (002_Lib/Resources/Tables/FB_HunJiangShanghenParam.txt), filled by column name.</summary>
	public class FB_HunJiangShanghenParam
	{
		public int HunJIangID;
		public int ShangZhenID;
		public float PosX;
		public float PosY;
		public float PosZ;
		public float ScaleX;
		public float ScaleY;
		public float ScaleZ;
	}
}
