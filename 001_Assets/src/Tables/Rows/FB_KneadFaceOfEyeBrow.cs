using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfEyeBrow table (002_Lib/Resources/Tables/FB_KneadFaceOfEyeBrow.txt), filled by column name.</summary>
	public class FB_KneadFaceOfEyeBrow
	{
		public int Id;
		public string EyeBrowIcon;
		public float EyeBrowOffX;
		public float EyeBrowOffY;
		public string EyeBrowResPath;
		public float EyeBrowScaleX;
		public float EyeBrowScaleY;
		public float EyeBrowXLimitMax;
		public float EyeBrowXLimitMin;
		public float EyeBrowYLimitMax;
		public float EyeBrowYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
