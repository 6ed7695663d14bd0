using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfEye table (002_Lib/Resources/Tables/FB_KneadFaceOfEye.txt), filled by column name.</summary>
	public class FB_KneadFaceOfEye
	{
		public int Id;
		public string EyeIcon;
		public int EyeOffX;
		public int EyeOffY;
		public string EyeResPath;
		public int EyeScaleX;
		public int EyeScaleY;
		public int EyeXLimitMax;
		public int EyeXLimitMin;
		public int EyeYLimitMax;
		public int EyeYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
