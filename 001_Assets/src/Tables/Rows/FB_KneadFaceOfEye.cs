using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfEye table (002_Lib/Resources/Tables/FB_KneadFaceOfEye.txt), filled by column name.</summary>
	public class FB_KneadFaceOfEye
	{
		public int Id;
		public string EyeIcon;
		public float EyeOffX;
		public float EyeOffY;
		public string EyeResPath;
		public float EyeScaleX;
		public float EyeScaleY;
		public float EyeXLimitMax;
		public float EyeXLimitMin;
		public float EyeYLimitMax;
		public float EyeYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
