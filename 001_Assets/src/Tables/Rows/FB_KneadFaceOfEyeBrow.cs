using System.Collections.Generic;

namespace Shark
{
	/// <summary>A row of the KneadFaceOfEyeBrow table (002_Lib/Resources/Tables/FB_KneadFaceOfEyeBrow.txt), filled by column name.</summary>
	public class FB_KneadFaceOfEyeBrow
	{
		public int Id;
		public string EyeBrowIcon;
		public int EyeBrowOffX;
		public int EyeBrowOffY;
		public string EyeBrowResPath;
		public int EyeBrowScaleX;
		public int EyeBrowScaleY;
		public int EyeBrowXLimitMax;
		public int EyeBrowXLimitMin;
		public int EyeBrowYLimitMax;
		public int EyeBrowYLimitMin;
		public int MenPai;
		public int Sex;
	}
}
